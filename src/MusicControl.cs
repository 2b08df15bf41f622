/*
 * Drives background music through the static XNA MediaPlayer, choosing between songs gathered from
 * the device's media libraries, a fixed list of bundled game songs, and a separate looping track
 * used in 8bit mode. setup must run before update, because it fills the song lists and resets the
 * shared flags. update consumes the mute, soundtrack and next/previous flags from Settings on each
 * call, and it clears the next/previous flags. The playRequested, stopped and tempPlay fields
 * decide when a new song starts and whether the index advances first. The two counters abandon a
 * pending play or reset after 100 calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace _360MegaAppPackHD
{
    class MusicControl
    {
       /// <summary>
       /// muted holds the Settings.isMuted value from the latest update call, and previousMuted
       /// holds the one before it, so update can tell the call on which muting began.
       /// </summary>
       public static bool previousMuted;
       public static bool muted;
       public static int customSongIndex;
       public static int gameSongIndex;
       static List<Song> customSongs;
       static List<Song> gameSongs;
       /// <summary>
       /// When set, the next automatic start plays the song at the current index instead of
       /// advancing the index first.
       /// </summary>
       public static bool tempPlay;
       static bool previousCustom;
       public static bool is8bit;
       /// <summary>
       /// Set right after Play is called; while it is set, update starts no other song until the
       /// player reports Playing or the request times out.
       /// </summary>
       public static bool playRequested;
       public static string title;
       /// <summary>
       /// Forces update to start a song on its next pass even if MediaPlayer.State is not yet
       /// Stopped.
       /// </summary>
       public static bool stopped;
       public static bool previousControl;
       /// <summary>
       /// Both counters count update calls while a request is pending, and both are zeroed whenever
       /// the player is Playing.
       /// </summary>
       static int resetRequestCount;
       static int playRequestCount;
       static moveType previousMoveType;
       static bool resetRequest;
       static int customSongCount;
       public static void setup()
       {
           previousMuted = false;
           muted = false;
           customSongs = new List<Song>();
           // Songs from every available media source are merged into one custom list.
           foreach (MediaSource source in MediaSource.GetAvailableMediaSources())
           {
               customSongs.AddRange(new MediaLibrary(source).Songs);}
           customSongCount = customSongs.Count;
           gameSongs = new List<Song>();
           customSongIndex = 0;gameSongIndex = 0;
           // Repeat is off so that a finished song leaves the player Stopped, which update treats
           // as the cue to start the next song.
           MediaPlayer.IsRepeating = false;
           tempPlay = false;
           gameSongs.Add(GameContent.music["astateoftrance"]);
           gameSongs.Add(GameContent.music["cyberslums"]);
           gameSongs.Add(GameContent.music["mozart"]);//Rondo Alla Turka
           previousCustom = false;
           is8bit = false;
           stopped = false;
           title = "";
           previousControl = true;
           resetRequestCount = 0;
           resetRequest = false;
           playRequestCount =0;
           previousMoveType = moveType.up;
       }
       public static void start8Bit()
       {
           // 8bit mode is entered only for the game soundtrack; stopping the player lets update
           // start the loop on its next call.
           if(!Settings.customSoundtrack)
           {
               is8bit = true;
               MediaPlayer.Stop();
           }
       }
       public static void stop8Bit()
       {
           is8bit = false;
           MediaPlayer.Stop();
       }
       public static void update()
       {
           if(Settings.isMuted && !is8bit)
           {
               if(!previousMuted)
               {
                   MediaPlayer.Volume = 0;}
               if(MediaPlayer.Volume != 0)
               {
                   MediaPlayer.Volume = 0;
               }
           }
           if(playRequested && Settings.customSoundtrack)
           {
               // If a custom song has not reached Playing after 100 calls, the request is dropped
               // so a retry can happen. After a backward move, index 5 becomes 3, so the retry
               // advances it and plays 4. An index of 0 or below wraps to the last song.
               if(playRequestCount>=100)
               {
                   playRequested = false;
                   playRequestCount =0;
                   if(previousMoveType==moveType.down)customSongIndex-=2;
                   if(customSongIndex<=0)customSongIndex =customSongs.Count-1;
               }
               else{playRequestCount ++;}
           }
           // About 100 calls after control returns, stopped and tempPlay are set so that the
           // current index is played again without advancing.
           if(resetRequest)
           {
               if(resetRequestCount>=100)
               {
                   playRequested = false;
                   stopped = true;
                   tempPlay = true;
                   resetRequest = false;
                   resetRequestCount = 0;
               }else{resetRequestCount ++;}
           }
           if (MediaPlayer.State == MediaState.Playing)
           {resetRequestCount =0;playRequestCount =0;
               if(Settings.customSoundtrack)
               {
                   // The title follows the active list; for game songs it is chosen by index.
                   if(customSongs.Count > 0)title = customSongs[customSongIndex].Name;else title = "No Custom Songs";
               }
               else
               {
                   switch(gameSongIndex)
                   {
                       case 0:title  = "A State of Trance";break;
                       case 1:title = "Cyber Slums";break;
                       case 2: title = "Rondo Alla Turka";break;
                   }
               }
               if(is8bit && !Settings.customSoundtrack)title = "8bit Dreams";
               playRequested = false;
           }
           // While the guide's player has control, previousControl is false, so on the first call
           // after control returns the player is stopped and a reset is armed.
           if(!MediaPlayer.GameHasControl)
           {
               title = "User Chosen Via Guide";
               previousControl = false;
           }
           if(MediaPlayer.GameHasControl && !previousControl)//control resurrected
           {
               MediaPlayer.Stop();
               resetRequest = true;
               previousControl = true;
           }
           if (is8bit)
           {
               if (MediaPlayer.State == MediaState.Stopped && !playRequested)
                   {
                       MediaPlayer.Volume= 0.3f;
                       MediaPlayer.Play(GameContent.music["8bitloop"]);Menu.canDisplay = true;
                       playRequested = true;
                   }
           }
           else
           {
	            // Outside 8bit mode, and when not muted, the volume goes back to full after the
	            // 8bit loop's 0.3 or after muting.
	            if(MediaPlayer.Volume != 1 && !Settings.isMuted)
                {
		            MediaPlayer.Volume = 1;
                }
	            // Switching between custom and game soundtracks stops playback and sets stopped
	            // and tempPlay, so the other list's current index starts next.
	            if(previousCustom != Settings.customSoundtrack)
	            {
		            MediaPlayer.Stop();playRequested = false;tempPlay = true;
                    stopped = true;
	            }
                // The active list's index moves with wrap-around; with three game songs, next at
                // index 2 gives 0 and previous at 0 gives 2.
                if(Settings.nextRequested || Settings.previousRequested)//play next song no matter what
                {
					if(Settings.nextRequested)
					{
						previousMoveType = moveType.up;
						if (Settings.customSoundtrack == true) {customSongIndex++;} else {gameSongIndex++;}
						if (customSongIndex >= customSongs.Count){customSongIndex = 0;}
						if (gameSongIndex >= gameSongs.Count){gameSongIndex = 0;}
						Settings.nextRequested = false;
					}
					if(Settings.previousRequested)
					{
						previousMoveType = moveType.down;
						if (Settings.customSoundtrack == true) {customSongIndex--;} else {gameSongIndex--;}
						if (customSongIndex < 0){customSongIndex = customSongs.Count-1;}
						if (gameSongIndex < 0){gameSongIndex = gameSongs.Count-1;}
						Settings.previousRequested = false;
					}
		            // tempPlay is set so that the automatic branch plays the chosen index as it
		            // is, without advancing it again.
		            if(!tempPlay){MediaPlayer.Stop();}stopped = true;
                    tempPlay = true;
                    playRequested = false;
                }
                else
			    {
		            if(!playRequested)//play next song when previous has finished
		            {
			    	    if (Settings.customSoundtrack == true && customSongs.Count > 0)
			    	    {
			    			if (MediaPlayer.State == MediaState.Stopped || stopped)//if next song is needed to be played
			    			{
                                stopped = false;
								// tempPlay is used up by one start; otherwise a finished song
								// advances the index and wraps to 0 past the end.
								if (tempPlay) {tempPlay = false;} else {customSongIndex++; if (customSongIndex >= customSongs.Count) {customSongIndex = 0;}}
                                MediaPlayer.Play(customSongs[customSongIndex]);Menu.canDisplay=true;
                                playRequested = true;
			    			}
			    	    }
                        else if (!Settings.customSoundtrack)
			    	    {
			    			if (MediaPlayer.State == MediaState.Stopped || stopped)//if next song needed to be played
			    			{
                                stopped = false;
								if (tempPlay) {tempPlay = false;}else {gameSongIndex++; if (gameSongIndex >= gameSongs.Count) {gameSongIndex = 0;}}
                                MediaPlayer.Play(gameSongs[gameSongIndex]);Menu.canDisplay=true;
                                playRequested = true;
			    			}
			    	    }
		            }
                }
                // The soundtrack choice is saved so that the next call can detect a switch.
                if(Settings.customSoundtrack){previousCustom = true;}else{previousCustom = false;}
            }
            if(Settings.customSoundtrack && customSongs.Count<=0)//when custom selected but no custom songs
            {
                title = "No Custom Songs";
            }
			// Order matters: previousMuted must take last call's muted before muted is refreshed.
			if(muted == true){previousMuted = true;}else{previousMuted = false;}
			if(Settings.isMuted == true){muted = true;}else{muted = false;}
            // Cleared here as well, so next/previous requests made during 8bit mode are discarded.
            Settings.nextRequested = false;
            Settings.previousRequested = false;
        }
        /// <summary>
        /// Plays the given song at once; playRequested keeps update from replacing it, and tempPlay
        /// makes the next automatic start reuse the current index.
        /// </summary>
        public static void temporaryPlay(Song song)
		{
			tempPlay = true;playRequested = true;MediaPlayer.Play(song);Menu.canDisplay = true;
        }
    }
}
