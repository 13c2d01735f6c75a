// Stand-in for Master Audio (Dark Tonic): no sound is played; what is asked for is counted and the mute states held.
using System.Collections.Generic;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio
    {
        public static readonly Dictionary<string, int> PlayCounts = new Dictionary<string, int>();
        public static readonly HashSet<string> MutedBuses = new HashSet<string>();
        public static string LastSound;
        public static string CurrentPlaylistClip;
        public static bool PlaylistMuted;

        public static void PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null, bool isChaining = false)
        {
            LastSound = sType;
            PlayCounts.TryGetValue(sType ?? "", out int n);
            PlayCounts[sType ?? ""] = n + 1;
        }

        /// <summary>
        /// Empty bodies: this stub plays nothing, so there is nothing to stop. Master Audio stops
        /// the playing voices of that sound group or bus.
        /// </summary>
        public static void StopAllOfSound(string sType) { }
        public static void StopBus(string busName) { }

        public static void TriggerPlaylistClip(string clipName) { CurrentPlaylistClip = clipName; }
        public static void MutePlaylist() { PlaylistMuted = true; }
        public static void UnmutePlaylist() { PlaylistMuted = false; }

        public static void MuteBus(string busName) { MutedBuses.Add(busName); }
        public static void UnmuteBus(string busName) { MutedBuses.Remove(busName); }
    }
}
