/*
 * Keeps the game's audio sources in one lazily created singleton, copied from a CSoundBundle that
 * persists across scene loads. Setup must call SetSoundFile, then CreateSound with a count at
 * least the bundle length, then BuildSound, before any play call. Muting or unmuting every source
 * also writes the setting to CDataManager.mSetSound.
 */
using UnityEngine;

public class CSound
{
    public enum ESOUND_ID
    {
        ATTACK_CAT_1 = 6,
        ATTACK_CAT_2 = 7,
        ATTACK_CAT_3 = 8
    }

    private static CSound mInstance = null;

    private CSoundBundle mSoundFile;

    //가지고 있는 것들.
    public AudioSource[] mSoundsAry;

    protected CSound()
    {
        mInstance = null;
    }

    public static CSound GetInst()
    {
        if(mInstance == null)
        {
            mInstance = new CSound();
        }
        return mInstance;
    }

    public void SetSoundFile(CSoundBundle tSoundBundle)
    {
        mSoundFile = tSoundBundle;
        Object.DontDestroyOnLoad(mSoundFile);
    }

    public void CreateSound(int SoundCount)
    {
        mSoundsAry = new AudioSource[SoundCount];
    }

    public void BuildSound()
    {
        int nCount = mSoundFile.mSounds.Length;
        for (int i=0; i < nCount; i++)
        {
            mSoundsAry[i] = mSoundFile.mSounds[i];
        }
    }

    /// <summary>
    /// The index is one-based: PlaySound(1, true) loops mSoundsAry[0], and index 0 is out of range.
    /// </summary>
    public void PlaySound(int tIndex, bool isLoop)
    {
        mSoundsAry[tIndex - 1].loop = isLoop;
        mSoundsAry[tIndex-1].Play();
    }

    public void StopSound(int tIndex)
    {
       mSoundsAry[tIndex-1].Stop();

    }
    public void AllStopSound()
    {
        int nCount = mSoundFile.mSounds.Length;
        for(int i=0; i < nCount; i++)
        {
            mSoundsAry[i].Stop();
        }
    }

    public void SetSoundVolume(int tIndex, float tValue)
    {
        mSoundsAry[tIndex - 1].volume = tValue;
    }

    /// <summary>
    /// The loop runs over the bundle length, so array entries beyond it are left as they are.
    /// </summary>
    public void AllMuteSound()
    {
        int nCount = mSoundFile.mSounds.Length;
        for (int i=0;i<nCount; i++)
        {
            mSoundsAry[i].mute = true;
        }
        CDataManager.GetInst().mSetSound = false;
    }

    public void AllUnMuteSound()
    {
        int nCount = mSoundFile.mSounds.Length;
        for(int i = 0; i < nCount; i++)
        {
            mSoundsAry[i].mute = false;
        }
        CDataManager.GetInst().mSetSound = true;
    }
}
