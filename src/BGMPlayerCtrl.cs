/*
 * Plays one background track at a time by instantiating an inspector-assigned prefab for each Bgms
 * value and fading out the previous track. StartBGMNormal maps a stage and index to a title and
 * passes it to StartBGM. StartBGM ignores a request for the title already in NowBGM. Otherwise it
 * asks every live track to fade out and delete itself through StopBGM, then starts a coroutine
 * that instantiates the new prefab in the first free of three slots. Each slot keeps its prefab's
 * own AudioSource volume, so SetVolume can later rescale it by the option volume and the Hack
 * reduction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGMPlayerCtrl : MonoBehaviour
{
    /// <summary>
    /// None means silence: StartBGM stops everything for it, and GetTitle has no prefab for it.
    /// </summary>
    public enum Bgms
    {
        None,
        BugiiBeer,
        Supanite,
        Bye_bye_Cherry_Blossom_Road,
        Lazy_Midnight,
        Ancient_Great_Forest,
        Tabinosagasimono,
        Happy_Rain,
        Kasawosasite,
        MiracleMAXDaekness,
        Hukumaden,
        Dead_or_Alive,
        Voltage_Freakout,
        CarChase,
        YumebokuzyouToHarunouta,
    };

    //参照
    public GameObject BugiiBeer;
    public GameObject Supanite;
    public GameObject Bye_bye_Cherry_Blossom_Road;
    public GameObject Lazy_Midnight;
    public GameObject Ancient_Great_Forest;
    public GameObject Tabinosagasimono;
    public GameObject Happy_Rain;
    public GameObject Kasawosasite;
    public GameObject MiracleMAXDaekness;
    public GameObject Hukumaden;
    public GameObject Dead_or_Alive;
    public GameObject Voltage_Freakout;
    public GameObject CarChase;
    public GameObject YumebokuzyouToHarunouta;

    //状態
    GameObject goNowBGM_A = null;
    /// <summary>
    /// Three slots let a new track start while up to two older ones are still fading out. A slot
    /// counts as free once its object is destroyed, because Unity's null check treats destroyed
    /// objects as null.
    /// </summary>
    GameObject goNowBGM_B = null;
    GameObject goNowBGM_C = null;
    /// <summary>
    /// Holds the title last requested. It is set as soon as a start is requested, before the prefab
    /// exists, and StartBGM and CheckBGMBoss read it.
    /// </summary>
    Bgms NowBGM = Bgms.None;
    /// <summary>
    /// Each prefab's own AudioSource volume, captured at creation, so later volume changes scale
    /// from it and never compound.
    /// </summary>
    float baseVolBGM_A;
    float baseVolBGM_B;
    float baseVolBGM_C;

    //定数
    public enum eVolume
    {
        Normal,
        Hack
    }
    /// <summary>
    /// Current volume mode: SetVolume() reapplies it, and StartBGM puts it back to Normal before
    /// switching tracks.
    /// </summary>
    eVolume nawChangeEV = eVolume.Normal;

    //&BGM再生・停止
    public void StartBGM(Bgms title)
    {
        // ハッキングのボリューム戻す
        if (nawChangeEV != eVolume.Normal)
        {
            // Rescales any live tracks to the normal level and records Normal before those tracks
            // are told to fade out.
            SetVolume(eVolume.Normal);
        }

        // BGMの再生
        if (title == Bgms.None)
        {
            // A silence request tells all live tracks to fade out and records None, so a later
            // request for any title will start that title.
            StopBGM();
            NowBGM = title;
            return;
        }

        // Requesting the title already recorded does nothing, so the current track keeps playing
        // without restarting.
        if (title != NowBGM)
        {
            // Both outcomes start the new track with a wait time of 0, so it overlaps with any
            // tracks still fading out.
            if ( StopBGM() == true )
            {
                StartCoroutine(StartFadeIn(0f, title));
            }
            else
            {
                StartCoroutine(StartFadeIn(0f, title));
            }

            NowBGM = title;
        }

        return;
    }

    // BGMの指定をステージに合わせて行う
    public void StartBGMNormal(GameInfo.SNum stageNum, int indexA)
    {
        // Stays None for any stage not listed below, which makes StartBGM stop the music. Example:
        // Stage5 with indexA 4 picks MiracleMAXDaekness, with 9 picks YumebokuzyouToHarunouta, and
        // with any other index picks Tabinosagasimono.
        Bgms bgmNew = Bgms.None;

        if (stageNum == GameInfo.SNum.Home)
        {
            //タイトル
            bgmNew = Bgms.BugiiBeer;
        }
        else if (stageNum == GameInfo.SNum.Stage1)
        {
            //ステージ1
            if (indexA == 9)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //BOSS
            }
            else
            {
                bgmNew = Bgms.Supanite;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage2)
        {
            //ステージ2
            if (indexA == 9)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //BOSS
            }
            else
            {
                bgmNew = Bgms.Bye_bye_Cherry_Blossom_Road;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage3)
        {
            //ステージ3
            if (indexA == 5)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //強襲
            }
            else if (indexA == 9)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //BOSS
            }
            else
            {
                bgmNew = Bgms.Lazy_Midnight;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage4)
        {
            //ステージ4
            if (indexA == 9)
            {
                bgmNew = Bgms.Hukumaden;                //BOSS
            }
            else
            {
                bgmNew = Bgms.Ancient_Great_Forest;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage5)
        {
            //ステージ5
            if (indexA == 4)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //強襲
            }
            else if (indexA == 9)
            {
                bgmNew = Bgms.YumebokuzyouToHarunouta;  //BOSS
            }
            else
            {
                bgmNew = Bgms.Tabinosagasimono;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage6)
        {
            //ステージ6
            if (indexA == 8)
            {
                bgmNew = Bgms.Dead_or_Alive;            //強襲
            }
            else if (indexA == 9)
            {
                bgmNew = Bgms.Dead_or_Alive;            //BOSS
            }
            else
            {
                bgmNew = Bgms.Happy_Rain;
            }
        }
        else if (stageNum == GameInfo.SNum.Stage7)
        {
            //ステージ7
            if (indexA == 3)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //強襲
            }
            else if (indexA == 9)
            {
                bgmNew = Bgms.MiracleMAXDaekness;       //BOSS
            }
            else
            {
                bgmNew = Bgms.Kasawosasite;
            }
        }

        StartBGM(bgmNew);
    }

    //停止
    bool StopBGM()
    {
        // Returns true if at least one slot held a track. Each such track is asked through its
        // BGMCtrl to fade out and delete itself, and its slot reference stays set until that
        // object is destroyed.
        bool flagFadeDelete = false;

        if (goNowBGM_A != null)
        {
            goNowBGM_A.GetComponent<BGMCtrl>().SetFadeOutDelete();
            flagFadeDelete = true;
        }
        if (goNowBGM_B != null)
        {
            goNowBGM_B.GetComponent<BGMCtrl>().SetFadeOutDelete();
            flagFadeDelete = true;
        }
        if (goNowBGM_C != null)
        {
            goNowBGM_C.GetComponent<BGMCtrl>().SetFadeOutDelete();
            flagFadeDelete = true;
        }

        return flagFadeDelete;
    }

    /// <summary>
    /// StartCoroutine runs this only as far as the yield, so the prefab is created after the wait.
    /// If all three slots are still occupied at that point, no track is created.
    /// </summary>
    IEnumerator StartFadeIn( float waitTime, Bgms title )
    {
        yield return new WaitForSeconds( waitTime );

        if (goNowBGM_A == null)
        {
            goNowBGM_A = Instantiate(GetTitle(title), this.transform);
            AudioSource asA = goNowBGM_A.GetComponent<AudioSource>();
            // The prefab's own volume is kept as the base and scaled by the BGM option; the Hack
            // factor is not applied here.
            baseVolBGM_A = asA.volume;
            asA.volume = baseVolBGM_A * Option.GetNumVolumeBGM();
        }
        else if (goNowBGM_B == null)
        {
            goNowBGM_B = Instantiate(GetTitle(title), this.transform);
            AudioSource asB = goNowBGM_B.GetComponent<AudioSource>();
            baseVolBGM_B = asB.volume;
            asB.volume = baseVolBGM_B * Option.GetNumVolumeBGM();
        }
        else if (goNowBGM_C == null)
        {
            goNowBGM_C = Instantiate(GetTitle(title), this.transform);
            AudioSource asC = goNowBGM_C.GetComponent<AudioSource>();
            baseVolBGM_C = asC.volume;
            asC.volume = baseVolBGM_C * Option.GetNumVolumeBGM();
        }
    }

    /// <summary>
    /// Maps a title to its inspector-assigned prefab and returns null for None or for any title
    /// without a branch.
    /// </summary>
    GameObject GetTitle(Bgms title)
    {
        if (title == Bgms.BugiiBeer)
        {
            return BugiiBeer;
        }
        else if (title == Bgms.Supanite)
        {
            return Supanite;
        }
        else if (title == Bgms.Bye_bye_Cherry_Blossom_Road)
        {
            return Bye_bye_Cherry_Blossom_Road;
        }
        else if (title == Bgms.Lazy_Midnight)
        {
            return Lazy_Midnight;
        }
        else if (title == Bgms.Lazy_Midnight)
        {
            return Lazy_Midnight;
        }
        else if (title == Bgms.Ancient_Great_Forest)
        {
            return Ancient_Great_Forest;
        }
        else if (title == Bgms.Tabinosagasimono)
        {
            return Tabinosagasimono;
        }
        else if (title == Bgms.Happy_Rain)
        {
            return Happy_Rain;
        }
        else if (title == Bgms.Kasawosasite)
        {
            return Kasawosasite;
        }
        else if (title == Bgms.MiracleMAXDaekness)
        {
            return MiracleMAXDaekness;
        }
        else if (title == Bgms.Hukumaden)
        {
            return Hukumaden;
        }
        else if (title == Bgms.Dead_or_Alive)
        {
            return Dead_or_Alive;
        }
        else if (title == Bgms.Voltage_Freakout)
        {
            return Voltage_Freakout;
        }
        else if (title == Bgms.CarChase)
        {
            return CarChase;
        }
        else if (title == Bgms.YumebokuzyouToHarunouta)
        {
            return YumebokuzyouToHarunouta;
        }

        return null;
    }

    //音変わる系
    public void SetVolume()
    {
        // Recomputes every live track's volume from the current option value without changing the
        // mode.
        SetVolume(nawChangeEV);
    }
    /// <summary>
    /// Each live track gets its base volume times the option volume times the mode factor. Example:
    /// base 0.8 and option 0.5 give 0.8 × 0.5 × 0.25 = 0.1 in Hack mode and 0.4 in Normal mode. The
    /// mode is stored even when no track is live.
    /// </summary>
    public void SetVolume(eVolume ev)
    {
        float hackVol = 1f;
        nawChangeEV = ev;
        if (ev == eVolume.Hack)
        {
            hackVol = 0.25f;
        }

        if (goNowBGM_A != null)
        {
            goNowBGM_A.GetComponent<AudioSource>().volume = baseVolBGM_A * Option.GetNumVolumeBGM() * hackVol;
        }
        if (goNowBGM_B != null)
        {
            goNowBGM_B.GetComponent<AudioSource>().volume = baseVolBGM_B * Option.GetNumVolumeBGM() * hackVol;
        }
        if (goNowBGM_C != null)
        {
            goNowBGM_C.GetComponent<AudioSource>().volume = baseVolBGM_C * Option.GetNumVolumeBGM() * hackVol;
        }
    }

    // BGM指定が ボス曲 か ?
    public bool CheckBGMBoss()
    {
        // Returns true only while NowBGM is MiracleMAXDaekness or Voltage_Freakout; the other
        // titles that StartBGMNormal picks for boss indices return false.
        bool check = false;

        if (NowBGM == Bgms.MiracleMAXDaekness || NowBGM == Bgms.Voltage_Freakout)
        {
            check = true;
        }

        return check;
    }
}
