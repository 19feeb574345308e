// Small working replacement of the helper library's big on-screen message.
using GTA;
using GTA.Native;

namespace HKHModHelperNew
{
    public class Class1
    {
        public enum ScaleformSound
        {
            DisplaySoundOnOpen,
        }

        public enum ScaleformColour
        {
            Normal,
        }

        /// <summary>How long a message shows, in ms of game time.</summary>
        const int Duration = 5000;

        static int openedAt;

        /// <summary>-1 while no message shows; a caller sets 0 to start one.</summary>
        public static int Passed_Index = -1;

        /// <summary>Called every frame while a message runs: draws it, plays its sound when it opens, and ends it after a few seconds.</summary>
        public static void scaleformmsg(ScaleformSound sound, string title, string description, ScaleformColour colour)
        {
            if (Passed_Index == 0)
            {
                Passed_Index = 1;
                openedAt = Game.GameTime;
                if (sound == ScaleformSound.DisplaySoundOnOpen)
                {
                    Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "CHECKPOINT_PERFECT", "HUD_MINI_GAME_SOUNDSET");
                }
            }
            if (Game.GameTime - openedAt >= Duration)
            {
                Passed_Index = -1;
                return;
            }
            var message = new Scaleform(0);
            message.Load("mp_big_message_freemode");
            message.CallFunction("SHOW_SHARD_CENTERED_MP_MESSAGE", title, description, (int)colour);
            message.Render2D();
        }
    }
}
