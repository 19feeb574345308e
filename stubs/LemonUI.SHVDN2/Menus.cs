// Small working replacement of LemonUI's menus: they read the frontend controls and draw through the game's text natives.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA;
using GTA.Native;
using LemonUI.Elements;
using LemonUI.Scaleform;

namespace LemonUI.Menus
{
    public class NativeItem
    {
        public NativeItem(string title)
        {
            Title = title;
        }

        public string Title { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>Raised when the item becomes the highlighted one.</summary>
        public event EventHandler Selected;

        /// <summary>Raised when the item is accepted while enabled.</summary>
        public event EventHandler Activated;

        internal virtual string Label => Title;

        internal virtual void Step(int by)
        {
        }

        internal void OnSelected() => Selected?.Invoke(this, EventArgs.Empty);

        internal void OnActivated() => Activated?.Invoke(this, EventArgs.Empty);
    }

    public class NativeListItem<T> : NativeItem
    {
        readonly T[] items;
        int index;

        public NativeListItem(string title, params T[] items) : base(title)
        {
            this.items = items;
        }

        public int SelectedIndex
        {
            get => index;
            set => index = value;
        }

        public T SelectedItem => items[index];

        /// <summary>Raised when left or right steps to another item.</summary>
        public event EventHandler ItemChanged;

        internal override string Label => Title + " < " + SelectedItem + " >";

        internal override void Step(int by)
        {
            if (items.Length > 0)
            {
                index = (index + by + items.Length) % items.Length;
                ItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class NativeSubmenuItem : NativeItem
    {
        internal NativeSubmenuItem(NativeMenu menu) : base(string.IsNullOrEmpty(menu.Title) ? menu.Subtitle : menu.Title)
        {
            Menu = menu;
        }

        public NativeMenu Menu { get; }
    }

    public class NativeMenu
    {
        readonly List<NativeItem> items = new List<NativeItem>();
        int selected = -1;
        bool visible;
        NativeMenu cameFrom;

        public NativeMenu(string title, string subtitle)
        {
            Title = title;
            Subtitle = subtitle;
        }

        public string Title { get; set; }

        public string Subtitle { get; set; }

        /// <summary>
        /// Draw only prints a text naming its colour and size, unlike LemonUI, which draws the
        /// banner rectangle.
        /// </summary>
        public ScaledRectangle Banner { get; set; }

        /// <summary>
        /// These buttons are never drawn in this stub, unlike LemonUI, which shows them with a
        /// visible menu.
        /// </summary>
        public InstructionalButtons Buttons { get; } = new InstructionalButtons();

        /// <summary>
        /// Never read in this stub, unlike LemonUI, which moves the whole menu by this offset.
        /// </summary>
        public PointF Offset { get; set; }

        /// <summary>
        /// Never read in this stub; LemonUI's menu uses it to block the game's controls while the
        /// menu shows.
        /// </summary>
        public bool DisableControls { get; set; }

        public IReadOnlyList<NativeItem> Items => items;

        /// <summary>Showing a menu from the code makes it a menu that came from no other.</summary>
        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                cameFrom = null;
            }
        }

        /// <summary>Setting it highlights that item and raises its Selected.</summary>
        public int SelectedIndex
        {
            get => selected;
            set
            {
                selected = value;
                if (value >= 0 && value < items.Count)
                {
                    items[value].OnSelected();
                }
            }
        }

        public void Add(NativeItem item)
        {
            items.Add(item);
            if (selected < 0)
            {
                selected = 0;
            }
        }

        public void Clear()
        {
            items.Clear();
            selected = -1;
        }

        /// <summary>Adds an item that opens that menu, which then goes back here.</summary>
        public NativeSubmenuItem AddSubMenu(NativeMenu menu)
        {
            var item = new NativeSubmenuItem(menu);
            Add(item);
            return item;
        }

        internal IEnumerable<NativeMenu> WithSubmenus() => new[] { this }.Concat(items.OfType<NativeSubmenuItem>().SelectMany(i => i.Menu.WithSubmenus()));

        internal void Process()
        {
            NativeItem item = selected >= 0 ? items[selected] : null;
            if (items.Count > 0 && Game.IsControlJustPressed(2, Control.FrontendUp))
            {
                SelectedIndex = (selected + items.Count - 1) % items.Count;
            }
            else if (items.Count > 0 && Game.IsControlJustPressed(2, Control.FrontendDown))
            {
                SelectedIndex = (selected + 1) % items.Count;
            }
            else if (item != null && item.Enabled && (Game.IsControlJustPressed(2, Control.FrontendLeft) || Game.IsControlJustPressed(2, Control.FrontendRight)))
            {
                item.Step(Game.IsControlJustPressed(2, Control.FrontendLeft) ? -1 : 1);
            }
            else if (item != null && item.Enabled && Game.IsControlJustPressed(2, Control.FrontendAccept))
            {
                if (item is NativeSubmenuItem submenu)
                {
                    visible = false;
                    submenu.Menu.Visible = true;
                    submenu.Menu.cameFrom = this;
                }
                else
                {
                    item.OnActivated();
                }
            }
            else if (Game.IsControlJustPressed(2, Control.FrontendCancel))
            {
                NativeMenu back = cameFrom;
                Visible = false;
                if (back != null)
                {
                    back.visible = true;
                }
            }
        }

        internal void Draw()
        {
            if (Banner != null)
            {
                Text("[banner #" + Banner.Color.ToArgb().ToString("X8") + " " + Banner.Size.Width + "x" + Banner.Size.Height + "]");
            }
            if (!string.IsNullOrEmpty(Title))
            {
                Text(Title);
            }
            Text(Subtitle);
            for (int i = 0; i < items.Count; i++)
            {
                Text((i == selected ? "> " : "  ") + items[i].Label + (items[i].Enabled ? "" : " (disabled)"));
            }
        }

        static void Text(string text)
        {
            Function.Call((Hash)0x25FBB336DF1804CB, "STRING");
            Function.Call((Hash)0x6C188BE134E074AA, text);
            Function.Call((Hash)0xCD015E5BB0D96A57, 0f, 0f);
        }
    }
}
