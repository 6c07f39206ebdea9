/*
 * Plays the level's background music through the AudioSource on this object and uses the
 * AudioSource on the first child as a second channel for crossfades. Status and HeldStatus record
 * what the main source is doing, and HeldClip and HeldTime save the track that a jingle, food
 * theme or interruption replaced so it can be resumed afterwards. The JingleDelay and LEAD_TIME
 * coroutines wait for a clip's length and then hand back to the saved or follow-up track, but only
 * if nothing else has changed the state in the meantime. Zone changes go through Transition or
 * MAP_Transition; each fades the old clip on Fader while the new clip comes in on BGM, and ZoneID
 * stops a repeated request for the same zone from restarting its music.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BGMControl : MonoBehaviour
{
    enum PlayState
    {
        NULL,
        PAUSED,
        NORMAL,
        JINGLE,
        DEAD,
        LEVEL_HOLD,
        FOOD_JINGLE,
        LEAD_IN
    }
    public List<AudioClip> OST = new List<AudioClip>();
    public List<int> BOSS_IDS = new List<int>();
    AudioSource BGM;
    float HeldTime;

    AudioClip HeldClip;
    int HELD_ID;
    AudioSource Fader;
    PlayState Status;
    PlayState HeldStatus;
    bool Fading;
    Coroutine FadeRoutine;
    int ZoneID;
    int LEAD, FOLLOW_UP;
    void Awake()
    {
        // The list is cleared before the fixed indices are added, so any values set in the
        // Inspector are replaced on every Awake.
        BOSS_IDS.Clear();
        BGM = GetComponent<AudioSource>();

        Fader = transform.GetChild(0).gameObject.GetComponent<AudioSource>();

        BOSS_IDS.Add(5);
        BOSS_IDS.Add(1);
        BOSS_IDS.Add(14);
        BOSS_IDS.Add(15);
        BOSS_IDS.Add(58);
        BOSS_IDS.Add(59);
        BOSS_IDS.Add(60);
        BOSS_IDS.Add(61);
    }

    /// <summary>
    /// Plays OST[START] once and then switches to OST[FOLLOW]. LEAD remembers the intro clip so
    /// LEAD_TIME can tell whether something else has taken over playback in the meantime.
    /// </summary>
    public void PLAY_LEAD_IN(int START, int FOLLOW)
    {
        LEAD = START;
        BGM.time = 0;
        BGM.clip = OST[START];
        FOLLOW_UP = FOLLOW;
        BGM.Play();
        StartCoroutine(LEAD_TIME(BGM.clip.length));
    }
    IEnumerator LEAD_TIME(float T)
    {
        yield return new WaitForSeconds(T);
        // If another call changed the clip while the intro was playing, the follow-up is skipped
        // so it does not cut into the newer music.
        if(BGM.clip == OST[LEAD])
        {
            PlayTune(FOLLOW_UP);
        }
    }

    public void BOSS_DEATH_CHECK()
    {
        // Restarts the level song only when it is not already playing, so a song that is already
        // running keeps its position.
        if(BGM.clip != OST[GameMaster.GM.LEVEL.Song_ID])
        {
            PlayTune(GameMaster.GM.LEVEL.Song_ID);
        }
    }
    public void GAME_PAUSED(bool START)
    {
        // Only the food theme is paused and resumed here; music in any other state keeps playing
        // while the game is paused.
        if(START)
        {
            if(Status == PlayState.FOOD_JINGLE)
            {
                BGM.Pause();
            }
        }
        else
        {
            if(Status == PlayState.FOOD_JINGLE)
            {
                BGM.Play();
            }
        }
    }
    public void PLAY_FOOD(int ID, bool START = false)
    {
        // Starting the food theme saves the current clip and position in the shared held fields,
        // so a jingle or Interupt started before the food theme ends will overwrite them.
        if(START)
        {
            Status = PlayState.FOOD_JINGLE;
            HeldTime = BGM.time;
            HeldClip = BGM.clip;

            BGM.clip = OST[ID];
            BGM.time = 0;
            BGM.Play();
        }
        else
        {

            Status = PlayState.NORMAL;
            // On ending: if the saved clip was a boss track, that track is played again, but
            // HeldTime is not applied. If the saved clip was not a boss track and the current clip
            // is not one either, the level song plays, or playback pauses when there is no level.
            // If only the current clip is a boss track, playback is left alone.
            if(BOSS_ID())
            {
                BGM.clip = HeldClip;
                BGM.Play();
            }
            else if(!CUR_BOSS_ID())
            {
                if (GameMaster.GM.LEVEL != null)
                {
                    BGM.clip = OST[GameMaster.GM.LEVEL.Song_ID];
                    BGM.Play();
                }
                else
                {
                    BGM.Pause();
                }
            }
        }
    }

    /// <summary>
    /// Checks the saved clip against every boss index; CUR_BOSS_ID performs the same check on the
    /// clip that is playing now.
    /// </summary>
    bool BOSS_ID()
    {
        foreach (int x in BOSS_IDS)
        {
            if (HeldClip == OST[x])
                return true;
        }
        return false;
    }
    bool CUR_BOSS_ID()
    {
        foreach (int x in BOSS_IDS)
        {
            if (BGM.clip == OST[x])
                return true;
        }
        return false;
    }

    public void UNPAUSE()
    {
        Status = PlayState.NORMAL;
        BGM.Play();
    }
    public void Pause()
    {
        Status = PlayState.PAUSED;
        BGM.Pause();
    }
    public void CHANGE_SONG(int ID)
    {
        ZoneID = ID;
        BGM.time = 0;
        BGM.clip = OST[ID];
        BGM.Play();
        // Song_ID must be stored so later calls such as BOSS_DEATH_CHECK and FOOD_UNINTERUPT
        // return to this song; when no level exists yet, LEVEL_WAITING checks once per frame until
        // one appears.
        if(GameMaster.GM.LEVEL != null)
        {
            GameMaster.GM.LEVEL.Song_ID = ID;
        }
        else
        {
            StartCoroutine(LEVEL_WAITING(ID));
        }
    }

    IEnumerator LEVEL_WAITING(int ID)
    {
        while(GameMaster.GM.LEVEL == null)
        {
            yield return null;
        }
        GameMaster.GM.LEVEL.Song_ID = ID;
    }

    public void PlayTune(int ID)
    {
        // Resetting ZoneID to 0 makes a later Transition or MAP_Transition to zone 0 see no change
        // and do nothing.
        if(ID == 0)
        {
            ZoneID = 0;
        }
        BGM.time = 0;
        BGM.clip = OST[ID];
        BGM.Play();
    }
    public void SubZoneSwap(int ID)
    {
        // The playback position is carried over to the new clip, so the new track continues from
        // the same point instead of starting at zero.
        HeldTime = BGM.time;
        BGM.clip = OST[ID];
        BGM.time = HeldTime;
        BGM.Play();
    }
    public void Interupt(int ID)
    {
        HeldTime = BGM.time;
        HeldClip = BGM.clip;
        BGM.clip = OST[ID];
        BGM.time = 0;
        BGM.Play();
    }
    public void END_LEVEL()
    {
        // If a jingle or the food theme is playing, BGM.clip is that short clip, so the level song
        // is saved in its place; in any other state the current clip is saved.
        switch(Status)
        {
            case PlayState.JINGLE:
                if(GameMaster.GM.LEVEL != null)
                {
                    HeldClip = OST[GameMaster.GM.LEVEL.Song_ID];
                }
                break;
            case PlayState.FOOD_JINGLE:
                if (GameMaster.GM.LEVEL != null)
                {
                    HeldClip = OST[GameMaster.GM.LEVEL.Song_ID];
                }
                break;
            default:
                HeldClip = BGM.clip;
                break;
        }

        // HeldStatus is forced to NORMAL so that, when the jingle ends, JingleDelay takes its
        // default branch and restarts the saved clip.
        HeldStatus = PlayState.NORMAL;
        Status = PlayState.JINGLE;
        BGM.Pause();
        BGM.loop = false;
        HeldTime = BGM.time;
        if(GameMaster.GM.PC.ACTIVE_CHARACTER == PlayerCharacter.CHARACTER.BONNIE)
        {
            BGM.clip = OST[85];
        }
        else
        {
            BGM.clip = OST[2];
        }
        BGM.time = 0;
        StartCoroutine(JingleDelay(BGM.clip.length));
        BGM.Play();
    }
    public void FOOD_UNINTERUPT()
    {
        if(GameMaster.GM.LEVEL != null)
        {
            BGM.clip = OST[GameMaster.GM.LEVEL.Song_ID];
            BGM.Play();
        }
    }
    public void UnInterrupt()
    {
        BGM.clip = HeldClip;
        BGM.Play();
    }
    public void PlayJingle(int ID)
    {
        // A jingle is ignored while another jingle is playing or in the DEAD state, so the music
        // saved by the first jingle is not overwritten with the jingle clip.
        if (Status != PlayState.JINGLE && Status != PlayState.DEAD)
        {

            HeldStatus = Status;
            Status = PlayState.JINGLE;
            BGM.Pause();
            BGM.loop = false;
            HeldClip = BGM.clip;
            HeldTime = BGM.time;
            BGM.clip = OST[ID];
            BGM.time = 0;
            StartCoroutine(JingleDelay(BGM.clip.length));
            BGM.Play();
        }
    }
    public void BONNIE_CHEAT()
    {
        Status = PlayState.NORMAL;
    }
    IEnumerator JingleDelay(float T)
    {
        yield return new WaitForSeconds(T);
        // If Status changed while the jingle played, for example because Transition set it to
        // NORMAL, the saved music is not restored. After a PAUSED state the clip and position are
        // put back but Play is not called, so the music stays silent until UNPAUSE.
        if(Status == PlayState.JINGLE)
        {
            switch (HeldStatus)
            {
                case PlayState.PAUSED:
                    BGM.loop = true;
                    BGM.clip = HeldClip;
                    BGM.time = HeldTime;
                    Status = HeldStatus;
                    break;
                case PlayState.JINGLE:
                    BGM.loop = true;
                    BGM.clip = HeldClip;
                    BGM.time = HeldTime;
                    BGM.Play();
                    Status = PlayState.NORMAL;
                    break;
                default:
                    BGM.loop = true;
                    BGM.clip = HeldClip;
                    BGM.time = HeldTime;
                    BGM.Play();
                    Status = HeldStatus;
                    break;
            }
        }
    }

    public void Transition(int ID, bool IGNORE_CURRENT)
    {
        // A fade that is still running is stopped first so that two coroutines do not write to the
        // same volumes.
        if(Fading)
        {
            if (FadeRoutine != null)
            {
                StopCoroutine(FadeRoutine);
            }
            Fading = false;
        }
        if (ZoneID != ID)
        {
            Status = PlayState.NORMAL;
            ZoneID = ID;
            HeldClip = OST[ID];
            print(HeldClip.name);
            FadeRoutine = StartCoroutine(FadeIn(false, IGNORE_CURRENT));
        }
    }
    IEnumerator FadeIn(bool Subzone, bool IGNORE_CURRENT)
    {
        Fading = true;
        BGM.loop = true;
        // When IGNORE_CURRENT is true the old clip starts on Fader at volume 0, so the old music
        // cuts out and only the new clip fades in. When it is false the two clips crossfade.
        if(IGNORE_CURRENT)
        {
            Fader.clip = BGM.clip;
            Fader.time = BGM.time;
            Fader.volume = 0;
        }
        else
        {
            Fader.clip = BGM.clip;
            Fader.time = BGM.time;
            Fader.volume = 1;
        }
        BGM.volume = 0;
        BGM.clip = HeldClip;
        if (!Subzone)
        {
            BGM.time = 0;
        }
        BGM.Play();
        Fader.Play();
        // Each frame both volumes move by 0.33 × fixedDeltaTime × 4. With a fixedDeltaTime of 0.02
        // that is 0.0264 per frame, so the fade takes about 38 frames.
        while (BGM.volume != 1 || Fader.volume != 0)
        {
            BGM.volume = Mathf.MoveTowards(BGM.volume, 1, 0.33f * Time.fixedDeltaTime * 4);
            Fader.volume = Mathf.MoveTowards(Fader.volume, 0, 0.33f * Time.fixedDeltaTime * 4);
            yield return null;
        }
        Fader.clip = null;
        Fader.Pause();
        Fading = false;
    }

    public void MAP_Transition(int ID)
    {
        // The zone is compared before any running fade is stopped, so a request for the current
        // zone does not interrupt a fade that is in progress.
        if (ZoneID != ID)
        {
            if(Fading)
            {
                if (FadeRoutine != null)
                {
                    StopCoroutine(FadeRoutine);
                }
                Fading = false;
            }
            Status = PlayState.NORMAL;
            ZoneID = ID;
            HeldClip = OST[ID];
            StartCoroutine(MAP_FadeIn(false));
        }
    }
    IEnumerator MAP_FadeIn(bool Subzone)
    {
        // Unlike FadeIn, this fade runs in sequence: the old clip fades out completely, there is a
        // 0.1 s gap, and then the new clip, which has been playing at volume 0 from its start,
        // fades in.
        BGM.Pause();
        Fader.Pause();
        Fading = true;
        BGM.loop = true;
        Fader.clip = BGM.clip;
        Fader.time = BGM.time;
        Fader.volume = 1;
        BGM.volume = 0;
        BGM.clip = HeldClip;
        BGM.time = 0;
        BGM.Play();
        Fader.Play();
        while (Fader.volume != 0)
        {
            Fader.volume = Mathf.MoveTowards(Fader.volume, 0, 0.33f * Time.fixedDeltaTime * 4);
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        while (BGM.volume != 1)
        {
            BGM.volume = Mathf.MoveTowards(BGM.volume, 1, 0.33f * Time.fixedDeltaTime * 4);
            yield return null;
        }
        Fader.clip = null;
        Fader.Pause();
        Fading = false;
    }
}
