/*
 * Central audio player: on Start it adds four AudioSources to its own GameObject and routes music,
 * role effects, engine-style loops and sync effects through them. Clips are loaded by ID from
 * Resources and cached. Most play methods return early while GameFacadeManager's mute flags are
 * set. The same component handles result strings that begin with "1|" on success: these update
 * ConfigManager, show a tip and clear isWaitPayResult. Static helpers call methods on the current
 * Android activity.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class SoundController : MonoBehaviour
{
    /// <summary>
    /// Clip names per RoleSoundType; thunder has no entry.
    /// </summary>
    private readonly Dictionary<RoleSoundType, string[]> GirlSounds = new Dictionary<RoleSoundType, string[]>()
	{
		{RoleSoundType.acceleration, new string[]{"acceleration-edit01"} },
		{RoleSoundType.background, new string[]{"zhujiemian"} },
		{RoleSoundType.button, new string[]{"button-edit01"} },
		{RoleSoundType.crash, new string[]{"crash-edit01"} },
		{RoleSoundType.drift, new string[]{"drift-edit01"} },
		{RoleSoundType.race, new string[]{"race-edit01"} },
		{RoleSoundType.shield, new string[]{"shield-04"} },
	
	};

    private Dictionary<RoleSoundType, int> roleSoundsUse = new Dictionary<RoleSoundType, int>();
    private const float Modifier = 1.0f;
    /// <summary>
    /// Each Last...Time pairs with the interval field after it, in seconds: 2, 2, 3 and 5.
    /// </summary>
    public static float LastPlayerHitTime;
    public static readonly float PlayerHitInval = 2.0f;
    public static float LastPlayerBeHitTime;
    public static readonly float PlayerBeHitInval = 2.0f;
    public static float LastPlayerReleaseSkillTime;
    public static readonly float PlayerReleaseSkillInval = 3.0f;
    public static float LastPlayerOverTakeTime;
    public static readonly float PlayerOverTakeInval = 5.0f;
    private float LastPlayerSoundTime;
    float CurrentRoleClipTime;
    /// <summary>
    /// Filled by GetSoundClipByID; a failed load is not cached, so every call retries
    /// Resources.Load.
    /// </summary>
    Dictionary<string, AudioClip> Id2Clip = new Dictionary<string, AudioClip>();
    //音效ID到名字的对应
    Dictionary<string, AudioClip> Name2Clip = new Dictionary<string, AudioClip>();
    Dictionary<string, AudioClip> effectClip = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Start replaces all four sources with newly added components, so values assigned in the
    /// Inspector are overwritten.
    /// </summary>
    public AudioSource audioRole;
    public AudioSource audioBgm;
    public AudioSource audioLoopEffect;
    /// <summary>
    /// Gates PlayEffectLoopSound; because it starts false, that method does nothing until this is
    /// set.
    /// </summary>
    public bool enableAudioLoopEffect = false;
    public float audioLoopEffectVolume = 1f;
    public AudioSource audioSync;

    public static SoundController instance;
    string curBgmSoundID = string.Empty;
    string curCoachSoundID = string.Empty;
    float musicVolume = 1.0f;
    float effectVolume = 1.0f;

    public bool EnableRoleSound = true;



    public void Awake()
    {
    }

    /// <summary>
    /// The one-frame wait means instance and the four sources are still null for callers in the
    /// first frame.
    /// </summary>
    IEnumerator Start()
    {
        yield return 0;
        instance = this;

        //加载背景音乐
        audioBgm = gameObject.AddComponent<AudioSource>();
        audioBgm.loop = true;
        audioBgm.volume = musicVolume * Modifier;
        audioBgm.playOnAwake = true;

        audioRole = gameObject.AddComponent<AudioSource>();
        audioRole.loop = false;
        audioRole.playOnAwake = false;
        audioRole.volume = 1.0f * Modifier;

        audioRole.Stop();

        audioLoopEffect = gameObject.AddComponent<AudioSource>();
        audioLoopEffect.loop = true;
        audioLoopEffect.volume = musicVolume * Modifier;

        audioLoopEffect.playOnAwake = true;


        audioSync= gameObject.AddComponent<AudioSource>();
        audioSync.loop = false;
        audioSync.playOnAwake = false;
        audioSync.volume = 1.0f * Modifier;

        audioSync.Stop();
    }

    /// <summary>
    /// audioSync keeps playing; only the music, role and loop sources stop.
    /// </summary>
    public void stopALlMusic()
    {
            audioBgm.Stop();
            audioRole.Stop();
            audioLoopEffect.Stop();
    }

#region  设置开关
    public void SetMusicVolume(float musicVolume)
    {
        // The clamped value is stored in the field, while the music source and any main camera
        // AudioSource receive the argument as passed.
        this.musicVolume = Mathf.Clamp01(musicVolume * Modifier);
        audioBgm.volume = musicVolume;
        if (Camera.main != null && Camera.main.audio != null)
            Camera.main.audio.volume = musicVolume;
    }

    /// <summary>
    /// Applies the clamped volume to every AudioSource in the scene except the music source and any
    /// source on the main camera's GameObject; sources created later keep their own volume.
    /// </summary>
    public void SetEffectSoundVolume(float volume)
    {
        effectVolume = Mathf.Clamp01(volume);
        AudioSource[] ass = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
        int num = 0;
        foreach (AudioSource source in ass)
        {
            if (source == audioBgm) continue;
            if (Camera.main != null && source.gameObject == Camera.main.gameObject) continue;
            source.volume = effectVolume;
            num++;
        }
    }
#endregion
    /// <summary>
    /// A cache hit returns at once. Otherwise the clip is loaded from SoundPath plus soundID,
    /// cached and returned, or null is returned uncached. An asset that is not an AudioClip makes
    /// the cast throw.
    /// </summary>
    public AudioClip GetSoundClipByID(string soundID)
    {
        if (Id2Clip.ContainsKey(soundID))
        {//缓存命中
            return Id2Clip[soundID];
        }
        else
        {
            UnityEngine.Object obj = Resources.Load(ResourcePathDefine.SoundPath + soundID);
            if (obj == null)
            {
                return null;
            }
            else
            {
                AudioClip clip = (AudioClip)obj;
                Id2Clip.Add(soundID, clip);
                return clip;
            }
        }
    }

    public void PlayBgmGuankaSound()
    {
        PlayBgmSound("tuitu1");
    }

    public void PlayBgmSound(string soundID, bool loop = true)
    {
        if (GameFacadeManager.Instance.IsCloseAudio)
        {
            return;
        }
        AudioClip clip = GetSoundClipByID(soundID);

        // The same clip already playing is left alone, so repeat calls keep the playback position.
        if (audioBgm.isPlaying && clip == audioBgm.clip)
        {
            return;
        }


        // A missing clip leaves the current music and curBgmSoundID unchanged.
        if (clip != null)
        {
            audioBgm.Stop();
            audioBgm.clip = clip;
            audioBgm.loop = loop;
            audioBgm.Play();

            curBgmSoundID = soundID;
        }
    }

    public void StopEffectSound(string soundID, bool loop = false)
    {
        // Stops the shared audioRole source whatever it is playing; the named clip is only
        // assigned first.
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            audioRole.Stop();
            return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

        audioRole.clip = clip;
        audioRole.Stop();
    }


    //播放音效-带声音循环---Once
    public void PlayOnceEffectSound(string soundID, bool loop = false, float vol=100f)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
		{
			return;
		}
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);
        // A busy audioRole drops this request, so overlapping calls lose the later sound.
        if (audioRole.isPlaying)
        {

            return;
        }

        audioRole.clip = clip;

        if (audioRole.loop)
        {
            audioRole.loop = false;
        }


        // vol is a percentage: 100 gives scale 1.0 and 50 gives 0.5, on top of audioRole.volume.
        audioRole.PlayOneShot(clip, vol / 100f);
    }

    //播放音效-带声音循环---Once
    public void PlayContinueEffectSound(string soundID, bool loop = false, float vol = 1.0f, bool isPlay = false)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
		{
			return;
		}
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

        //是否允许反复播放
        if (isPlay)
        {
            // With isPlay true a busy audioRole ignores the request; with false the request goes
            // ahead, and Play is called only if the source is idle.
            if (audioRole.isPlaying)
            {
                return;
            }
        }
        audioRole.clip = clip;
        //是否循环播放的
        if (loop)
        {
            audioRole.loop = true;
        }
        else
        {
            audioRole.loop = false;
        }

        // Here vol is on a 0 to 1 scale and sets audioRole.volume persistently, so it also scales
        // later PlayOneShot calls on this source.
        audioRole.volume = vol;

        if (!audioRole.isPlaying)
        {
            audioRole.Play();
        }
    }

    public void PlayEffectSoundStopLoop(string soundID)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
           return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

        // Stop and then Play restarts from the beginning even for the same clip, and the loop flag
        // is left as the last caller set it.
        audioRole.Stop();
        audioRole.clip = clip;
        audioRole.Play();
    }

    public void PlayEffectSoundLoop(string soundID)
    {
        // Plays even while IsCloseYinxiao is set, starts only if audioRole is idle, and uses
        // whatever loop flag was last set.
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);
        audioRole.clip = clip;
        if (!audioRole.isPlaying)
        {
            audioRole.Play();
        }
    }

    //播放音效
    public void PlayEffectSound(string soundID, bool loop = false,float vol=100f,bool isPlay = false, bool isShot = true)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

	    audioRole.clip = clip;
        // The one-shot path scales by vol / 100; for example, SkillManager passes 30 for a 0.3
        // scale. The Play path uses the source's current volume and loop flag.
        if (isShot)
        {
            audioRole.PlayOneShot(clip,vol / 100f);
        }
        else
        {
            audioRole.Play();
        }
    }



    //播放音效---持续不断的
    public void PlayEffectLoopSound(string soundID, bool loop = false)
    {
        if (this.enableAudioLoopEffect == false)
        {
            return;
        }
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);
        // Clearing isRun happens even on the early return below, and it lets
        // PlayEffectLoopSoundStatus run the loop afterwards, since that method stops the source
        // while isRun is true.
        GameFacadeManager.Instance.isRun=false;
        if (audioLoopEffect.isPlaying && clip == audioLoopEffect.clip)
        {
            return;
        }

        if (clip != null)
        {
            audioLoopEffect.Stop();
            audioLoopEffect.clip = clip;
            // These fixed values overwrite earlier settings, including any pitch set by
            // PlayEffectLoopSoundStatus.
            audioLoopEffect.priority = 127;
            audioLoopEffect.loop = loop;
			audioLoopEffect.pitch = 1f;
			audioLoopEffect.volume = 0.7f;
            audioLoopEffect.Play();

        }
    }


    public void PlayEffectSoundSync(string soundID, bool loop = false, float vol = 0.7f, bool isPlay = false)
    {
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

        //是否允许反复播放
        if (isPlay)
        {
            if (audioSync.isPlaying)
            {
                return;
            }
        }
        // audioSync is separate from audioRole, so effects played here do not interrupt role
        // sounds; vol sets its volume persistently.
        audioSync.clip = clip;
        //是否循环播放的
        if (audioSync.loop)
        {
            audioSync.loop = false;
        }

        audioSync.volume = vol;
        audioSync.Play();
    }

    public void StopEffectSoundSync(string soundID, bool loop = false)
    {
        // Stops audioSync whatever it plays; the named clip is only assigned first.
        if (GameFacadeManager.Instance.IsCloseYinxiao)
        {
            audioSync.Stop();
            return;
        }
        AudioClip clip = null;
        clip = GetSoundClipByID(soundID);

        audioSync.clip = clip;
        audioSync.Stop();
    }

    public void PlayEffectLoopSoundStatus(uint stauts,float carSpeed = 0 ,float maxSpeed = 0)
    {
        // stauts 1 keeps the loop running with pitch from speed, 2 stops it, and other values
        // change nothing; isRun or a paused match stops it before any of that.
        if (GameFacadeManager.Instance.IsCloseYinxiao || audioLoopEffect==null)
        {
            return;
        }
        if (GameFacadeManager.Instance.isRun  ||MatchManager.gamePause)
        {
            if (audioLoopEffect.isPlaying)
            {
                audioLoopEffect.Stop();
            }
        }
        else
        {
            if (stauts == 1)
            {
                 if(!audioLoopEffect.isPlaying){
                     audioLoopEffect.loop = true;
                     audioLoopEffect.Play();				
				}
				// Pitch is 0.8 of the speed ratio, capped at 1: 50 of 100 gives 0.4, and 150 of
				// 100 gives 1.2, which is capped to 1.
				float p = (carSpeed / maxSpeed) *0.8f;
				if (p > 1) p = 1;
                 audioLoopEffect.pitch = p;

            }
            else if(stauts ==2)
            {
                if (audioLoopEffect.isPlaying)
                {
                    audioLoopEffect.Stop();
                }
            }
            
        }
    }



    public void notifyMusicEnable(string ret)
    {
        Debug.LogError("notifyMusicEnable==>" + ret);
        // Only the exact string "0" unmutes music and effects; any other value, including null,
        // mutes both.
        if (ret == "0")
        {
            GameFacadeManager.Instance.IsCloseAudio = false;
            GameFacadeManager.Instance.IsCloseYinxiao = false;
        }
        else
        {
            GameFacadeManager.Instance.IsCloseAudio = true;
            GameFacadeManager.Instance.IsCloseYinxiao = true;
        }
    }
    public static void callAndroidMusicEnable(string className, string orderNo)
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = up.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Calls musicEnable on the current activity; a return of 0 unmutes both flags, and
                // any other value mutes both.
                int ret = activity.Call<int>("musicEnable",className,orderNo);
            
                Debug.LogError("cocos2d==>" + ret);
                if (ret == 0)
                {
                    GameFacadeManager.Instance.IsCloseAudio = false;
                    GameFacadeManager.Instance.IsCloseYinxiao = false;
                }
                else
                {
                    GameFacadeManager.Instance.IsCloseAudio = true;
                    GameFacadeManager.Instance.IsCloseYinxiao = true;
                }
            }
        }
    }

    public static void callAndroid(string className, string orderNo)
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = up.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Forwards both strings to the activity's StartActivity0 method and reads no
                // result.
                activity.Call("StartActivity0", className, orderNo);
            }
        }
    }
    public static void callAndroid(string returnObj,string returnMothod,string orderNo,string para)
    {
        using (AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = up.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // This four-argument overload calls StartActivity1 instead.
                activity.Call("StartActivity1", returnObj, returnMothod, orderNo, para);
            }
        }
    }

    public void receiveShangCheng(string ret)
    {
        // A reply starting with "1|" is treated as success and anything else, including null,
        // shows the failure tip; either way isWaitPayResult is cleared at the end.
        if (ret != null && ret.StartsWith("1|"))
        {
            string[] rs = ret.Split('|');
            if (null != rs && rs.Length > 1)
            {
                // The field after the bar indexes czpeizhi: "1|2" with "10,20,30" sets belongs to
                // 30. A non-numeric or out-of-range index throws before isWaitPayResult is
                // cleared.
                int ind = int.Parse(rs[1]);
                // carr is parsed once on the first success and reused after that.
                if (null == carr)
                {
                    carr = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shop.ToString()).czpeizhi.Split(',');
                }
                ConfigManager.GetInstance().belongs = int.Parse(carr[ind]);
                GameFacadeManager.Instance.openTipTxt("购买成功");
            }
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
        }
        GameFacadeManager.Instance.isWaitPayResult = false;
    }
    public void receiveLibao(string ret)
    {
        if (ret != null && ret.StartsWith("1|"))
        {
            string[] rs = ret.Split('|');
            if (null != rs && rs.Length > 1)
            {
                int ind = int.Parse(rs[1]);
                PageConfig pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.libao2.ToString());
				// libao 0 selects the libao page and otherwise libao2; since a purchase sets libao
				// to 1, later purchases read libao2.
				if (ConfigManager.GetInstance().libao==0)
				{
					pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.libao.ToString());
				}
				
                string[] peizhi = pc.peizhi.Split(',');
                ConfigManager.GetInstance().buyTotalDiamondChengjiu++;
				// The arguments 2 and 34 equal ChengjiuType.historyType and
				// ChengjiuConditionType.meiritehui.
				ConfigManager.GetInstance().isChengjiuConditionFinish(2,34,ConfigManager.GetInstance().buyTotalDiamondChengjiu);
				ConfigManager.GetInstance().libao = 1;
                // Entries 1 to 3 are read and entry 0 is skipped: a1 goes to belongs, a2 to all
                // three currItem fields, and a3 above 0 unlocks that car and refreshes the car
                // port buttons.
                int a1 = int.Parse(peizhi[1]);
                int a2 = int.Parse(peizhi[2]);
                int a3 = int.Parse(peizhi[3]);
                ConfigManager.GetInstance().belongs = a1;
                ConfigManager.GetInstance().currItem1 = a2;
                ConfigManager.GetInstance().currItem2 = a2;
                ConfigManager.GetInstance().currItem3 = a2;
                if (a3 > 0)
                {
                    ConfigManager.GetInstance().setUnlockCar(a3);
                    UICarPort.Instance.updateBtn();
                }
                PlayerPrefs.Save();
            }
            GameFacadeManager.Instance.openTipTxt("购买成功");
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
            PlayerPrefs.Save();
        }
        GameFacadeManager.Instance.isWaitPayResult = false;
    }

    public void receiveGold(string ret)
    {
        if (ret != null && ret.StartsWith("1|"))
        {
            // Any success reply adds exactly one goldticket, whatever follows "1|".
            ConfigManager.GetInstance().goldticket++;
            GameFacadeManager.Instance.openTipTxt("购买成功");
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
        }
        GameFacadeManager.Instance.isWaitPayResult = false;
    }

    public void receiveShijia(string ret)
    {
        if (ret != null && ret.StartsWith("1|"))
        {
            string[] rs = ret.Split('|');
            if (null != rs && rs.Length > 1)
            {
                int ind = int.Parse(rs[1]);
                PageConfig pc = null;
                // Indexes 2 to 5 pick shijia1 to shijia4, so "1|3" reads shijia2; any other index
                // leaves pc null, and the Split below then throws.
                if (ind == 2)
                {
                    pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shijia1.ToString());
                }
                else if (ind == 3)
                {
                    pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shijia2.ToString());
                }
                else if (ind == 4)
                {
                    pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shijia3.ToString());
                }
                else if (ind == 5)
                {
                    pc = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shijia4.ToString());
                }
                // Entries 0 to 3 set belongs and the three currItem fields; the index is stored in
                // idx and unlocked as a car, and index 4 also sets libao to 1.
                peizhiArr = pc.peizhi.Split(',');
                ConfigManager.GetInstance().idx = ind;
                ConfigManager.GetInstance().setUnlockCar(ind);
                if (ind == 4)
                {
                    ConfigManager.GetInstance().libao = 1;
                }
                ConfigManager.GetInstance().belongs = int.Parse(peizhiArr[0]);
                ConfigManager.GetInstance().currItem1 = int.Parse(peizhiArr[1]);
                ConfigManager.GetInstance().currItem2 = int.Parse(peizhiArr[2]);
                ConfigManager.GetInstance().currItem3 = int.Parse(peizhiArr[3]);
                GameFacadeManager.Instance.openTipTxt("购买成功");
            }
        }
        else
        {
            GameFacadeManager.Instance.openTipTxt("支付失败");
        }
        GameFacadeManager.Instance.isWaitPayResult = false;
    }
    //退出
    public void recvAndroidFun(string op)
    {
        // Logs and quits whatever op holds.
        Debug.LogError("点击了退出....");
        Application.Quit(); 
    }

    /// <summary>
    /// Cached by receiveShangCheng on the first success.
    /// </summary>
    string[] carr;
    /// <summary>
    /// The last shijia config entries parsed by receiveShijia.
    /// </summary>
    string[] peizhiArr;
}
