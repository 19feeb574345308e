// Plain stand-in for the game's notifications and scaleforms: what they show is kept in the frame for the host to print.
using System.Linq;

namespace GTA
{
    public static class UI
    {
        public static void Notify(string message) => Host.Notify(message);
    }

    public sealed class Scaleform
    {
        string name;
        string shown = "";

        public Scaleform(int handle)
        {
        }

        public bool Load(string scaleformId)
        {
            name = scaleformId;
            return true;
        }

        public void CallFunction(string function, params object[] arguments)
        {
            shown += " " + function + "(" + string.Join(", ", arguments.Select(a => a is string ? "\"" + a + "\"" : a)) + ")";
        }

        public void Render2D() => Host.Building.Scaleforms.Add(name + ":" + shown);
    }
}
