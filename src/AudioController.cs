/*
 * Plays and stops game audio. Each AudioType maps to an AudioSource assigned in the inspector.
 * MAINMENU and RAIDO count as music and obey GameData.isMusicOn; every other type counts as sound
 * and obeys GameData.isSoundOn. Any source that is looping when it is played is kept in a music
 * list or a sound list. The turnOn/turnOff methods and pause/resume act only on those lists, and
 * stop takes a source back out of its list.
 */
using UnityEngine;
using System.Collections.Generic;
public class AudioController : Instance<AudioController> {
	
	//声音
	public AudioSource audioMainmenu ;
	public AudioSource audioRaido ;
	public AudioSource audioClickButton ;
	public AudioSource audioSwitchDiary ;
	public AudioSource audioSnowFlake ;
	public AudioSource audioElec ;
	public AudioSource audioOpenDoor ;
	public AudioSource audioCloseDoor ;
	public AudioSource audioMonster ;
	public AudioSource audioCry ;
	public AudioSource audioLackOfPower ;
	public AudioSource audioChangeCamera ;
	public AudioSource audioLift ;
	public AudioSource audioClockSmall ;
	public AudioSource audioClockBig ;
	public AudioSource audioSmile ;
	public AudioSource audioMonkey ;
	public AudioSource audioClickPaper ;
	public AudioSource audioBoxOpen ;
	public AudioSource auidoBoxClose ;


	/// <summary>
	/// Looping sound-effect sources that play added and stop has not yet removed. addToLooplist
	/// keeps each source here at most once.
	/// </summary>
	public List<AudioSource> loopList_Sound = new List<AudioSource>() ;

	/// <summary>
	/// Looping music sources, kept the same way as loopList_Sound.
	/// </summary>
	public List<AudioSource> loopList_Music = new List<AudioSource>() ;

	/// <summary>
	/// Applied only to the door open and door close sources, and only at the moment play starts
	/// them. A change from setVolume does not reach a door sound that is already playing.
	/// </summary>
	float volume = 1 ;

	public void play(AudioType audioType)
	{
		AudioSource audioSource = null ;
		bool isMusic = false ;

		// Any type without a case here leaves audioSource null, so play does nothing for it.
		switch(audioType)
		{
			case AudioType.MAINMENU:
				audioSource = audioMainmenu ;
				isMusic = true ;
				break ;
			case AudioType.RAIDO:
				audioSource = audioRaido ;
				isMusic = true ;
				break ;
			case AudioType.CLICK_BUTTON:
				audioSource = audioClickButton ;
				break ;
			case AudioType.SWITCH_DIARY:
				audioSource = audioSwitchDiary ;
				break ;
			case AudioType.SNOWFLAKE:
				audioSource = audioSnowFlake ;
				// SNOWFLAKE loops while the tutorial's isOpenMonitor is false and plays once while
				// it is true. The flag is read on every call, so the same source can change mode
				// between plays.
				if(!Instance<TutorialController>.instance.isOpenMonitor)

				{
					audioSource.loop = true;
				}else
				{
					audioSource.loop= false ;
				}
				break ;
			case AudioType.ELEC:
				audioSource = audioElec ;
				break ;
			case AudioType.DOOR_OPEN:
				audioSource = audioOpenDoor ;
				break ;
			case AudioType.DOOR_CLOSE:
				audioSource = audioCloseDoor ;
				break ;
			case AudioType.MONSTER:
				audioSource = audioMonster ;
				break ;
			case AudioType.CRY:
				audioSource = audioCry ;
				break ;
			case AudioType.LACK_OF_POWER:
				audioSource = audioLackOfPower ;
				break ;
			case AudioType.CHANGE_CAMERA_MONITOR:
				audioSource = audioChangeCamera ;
				break ;
			case AudioType.LIFT:
				audioSource = audioLift ;
				break ;
			case AudioType.CLOCK_SMALL:
				audioSource = audioClockSmall ;
				break ;
			case AudioType.CLOCK_BIG:
				audioSource = audioClockBig ;
				break ;
			case AudioType.SMILE:
				audioSource = audioSmile ;
				break ;
			case AudioType.MONKEY:
				audioSource = audioMonkey ;
				break ;
			case AudioType.CLICK_PAPER:
				audioSource = audioClickPaper ;
				break ;
			case AudioType.BOXCLOSE:
				audioSource = auidoBoxClose ; break ;
			case AudioType.BOXOPEN:
				audioSource = audioBoxOpen ; break ;

		}
		if(audioSource != null)
		{
			// A looping source is registered even when its switch is off. A later turnOnMusic or
			// turnOnSound can then start it.
			if(audioSource.loop == true)
			{
				addToLooplist(audioSource , isMusic) ;
			}
			if(isMusic)
			{
				if(GameData.isMusicOn)audioSource.Play() ;
			}else
			{

				if(GameData.isSoundOn)
				{
					// Volume is set before Play so the door sound starts at the current level.
					if(audioType == AudioType.DOOR_OPEN || audioType ==AudioType.DOOR_CLOSE)
					{
						audioSource.volume = volume ;
					}
					audioSource.Play() ;
				}
			}
		}
	}

	public void setVolume(float vol)
	{
		volume = vol ;
	}

	/// <summary>
	/// Only CRY, CLOCK_SMALL and RAIDO are checked. Any other type returns false even while it is
	/// playing.
	/// </summary>
	public bool isPlaying(AudioType soundType)
	{
		if(soundType == AudioType.CRY)
		{
			return audioCry.isPlaying ;
		}
		if(soundType == AudioType.CLOCK_SMALL)
		{
			return audioClockSmall.isPlaying ;
		}
		if(soundType == AudioType.RAIDO)
		{
			return audioRaido.isPlaying ;
		}
		return false ;
	}

	public void stop(AudioType soundType)
	{
		AudioSource audioSource = null ;
		bool isMusic = false;
		// Only RAIDO (as music), SNOWFLAKE, ELEC and CLOCK_SMALL can be stopped. Other types are
		// ignored.
		switch(soundType)
		{
			case AudioType.RAIDO:
				audioSource = audioRaido ;
				isMusic = true ;
				break ;
			case AudioType.SNOWFLAKE:
				audioSource = audioSnowFlake ;
				break ;
			case AudioType.ELEC:
				audioSource = audioElec ;
				break ;
			case AudioType.CLOCK_SMALL:
				audioSource = audioClockSmall ;
				break ;
		}
		if(audioSource != null)
		{
				audioSource.Stop() ;
				// Removing the source keeps the pause and resume methods from restarting it later.
				// Removing a source that is not in the list has no effect.
				removeFromLoopList(audioSource , isMusic) ;
		}
	}

	public void turnOffMusic()
	{
		// Stops the sources but keeps them in the list, so turnOnMusic can restart them from the
		// beginning of the clip.
		for(int i = 0 ; i < loopList_Music.Count ; i++)
		{
			loopList_Music[i].Stop() ;
		}
	}

	public void turnOnMusic()
	{
		for(int i = 0 ; i < loopList_Music.Count ; i++)
		{
			loopList_Music[i].Play() ;
		}
	}


	public void turnOffSound()
	{
		for(int i = 0 ; i < loopList_Sound.Count ; i++)
		{
			loopList_Sound[i].Stop() ;
		}
	}

	public void turnOnSound()
	{
		for(int i = 0 ; i < loopList_Sound.Count ; i++)
		{
			loopList_Sound[i].Play() ;
		}
	}

	/// <summary>
	/// Both lists keep their entries, so resume restarts exactly what pause stopped.
	/// </summary>
	public void pause()
	{
		turnOffMusic() ;
		turnOffSound() ;
	}

	public void resume()
	{
		turnOnSound() ;
		turnOnMusic() ;
	}

	void addToLooplist(AudioSource audio , bool isMusic)
	{
		if(isMusic)
		{
			if(!loopList_Music.Contains(audio))
			{
				loopList_Music.Add(audio) ;
			}
		}else
		{
			if(!loopList_Sound.Contains(audio))
			{
				loopList_Sound.Add(audio) ;
			}
		}
	}
	
	void removeFromLoopList(AudioSource audio, bool isMusic)
	{
		if(isMusic)
		{
			loopList_Music.Remove(audio) ;
		}else
		{
			loopList_Sound.Remove(audio) ;
		}
	}

}
