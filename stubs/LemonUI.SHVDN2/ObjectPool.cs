// Small working replacement of LemonUI's pool: it processes its menus each frame and shows or hides them together.
using System.Collections.Generic;
using System.Linq;
using LemonUI.Menus;

namespace LemonUI
{
    public class ObjectPool
    {
        readonly List<NativeMenu> menus = new List<NativeMenu>();

        public void Add(NativeMenu menu) => menus.Add(menu);

        /// <summary>Each menu visible when the frame starts reads the controls, so a menu opened now acts from the next frame; then the visible ones draw.</summary>
        public void Process()
        {
            foreach (NativeMenu menu in menus.Where(m => m.Visible).ToList())
            {
                if (menu.Visible)
                {
                    menu.Process();
                }
            }
            foreach (NativeMenu menu in menus.Where(m => m.Visible))
            {
                menu.Draw();
            }
        }

        IEnumerable<NativeMenu> All => menus.SelectMany(m => m.WithSubmenus());

        public bool AreAnyVisible => All.Any(m => m.Visible);

        public void HideAll()
        {
            foreach (NativeMenu menu in All)
            {
                menu.Visible = false;
            }
        }
    }
}
