// Plain stand-in for the game's natives. Only the natives named here act; every other one does nothing and returns the default.
using System;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        PLAY_SOUND_FRONTEND = 0x67C540AA08E4A6F5,
        SET_BLIP_COLOUR = 0x03D7FB09E75D6B7E,
        GET_HASH_KEY = 0xD24D37CC275948CC,
    }

    /// <summary>
    /// Converts only from int, float, bool, string and int pointers, far fewer types than the
    /// script hook's InputArgument accepts.
    /// </summary>
    public sealed class InputArgument
    {
        internal readonly object Value;

        InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value) => new InputArgument(value);
        public static implicit operator InputArgument(float value) => new InputArgument(value);
        public static implicit operator InputArgument(bool value) => new InputArgument(value);
        public static implicit operator InputArgument(string value) => new InputArgument(value);
        public static unsafe implicit operator InputArgument(int* value) => new InputArgument((IntPtr)value);
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments) => Invoke(hash, arguments);

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Invoke(hash, arguments);
            return result is T value ? value : default(T);
        }

        /// <summary>
        /// Only the natives in this switch do anything; any other hash returns null, so
        /// Call&lt;T&gt; gives default(T) where the script hook would run the game's native.
        /// </summary>
        static object Invoke(Hash hash, InputArgument[] a)
        {
            switch ((ulong)hash)
            {
                case (ulong)Hash.GET_HASH_KEY:
                    return Model.HashOf((string)a[0].Value);
                case 0xDEDF1C8BD47C2200: // GET_VEHICLE_CLASS_FROM_NAME
                    return Catalogue.ClassOf((int)a[0].Value);
                case 0x88A741E44A2B3495: // IS_IPL_ACTIVE
                    return Host.Ipls.Contains((string)a[0].Value);
                case 0x41B4893843BBDB74: // REQUEST_IPL
                    Host.Ipls.Add((string)a[0].Value);
                    break;
                case 0x8509B634FBE7DA11: // BEGIN_TEXT_COMMAND_DISPLAY_HELP
                case 0x202709F4C58A0424: // BEGIN_TEXT_COMMAND_THEFEED_POST
                case 0x25FBB336DF1804CB: // BEGIN_TEXT_COMMAND_DISPLAY_TEXT
                    Host.PendingText = "";
                    break;
                case 0x6C188BE134E074AA: // ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME
                    Host.PendingText += (string)a[0].Value;
                    break;
                case 0x238FFE5C7B0498A6: // END_TEXT_COMMAND_DISPLAY_HELP
                    Host.Building.Help = Host.PendingText;
                    break;
                case 0x1CCD9A37359072CF: // END_TEXT_COMMAND_THEFEED_POST_MESSAGETEXT (picture, picture, flash, icon, sender, subject)
                    Host.Notify(a[4].Value + " | " + a[5].Value + " | " + Host.PendingText);
                    return 1;
                case 0xCD015E5BB0D96A57: // END_TEXT_COMMAND_DISPLAY_TEXT
                    Host.Building.Texts.Add(Host.PendingText);
                    break;
                case (ulong)Hash.SET_BLIP_COLOUR:
                    Blip blip = Host.Blips.Find(b => b.Handle == (int)a[0].Value);
                    if (blip != null)
                    {
                        blip.Colour = (int)a[1].Value;
                    }
                    break;
            }
            return null;
        }
    }
}
