// Small working replacement of the helper library's own script: the customisation menu for the player's car.
using System;
using System.Linq;
using GTA;
using LemonUI;
using LemonUI.Menus;

namespace HKHModHelperNew
{
    public class SpecializationMenu : Script
    {
        /// <summary>Set to open the menu for the car the player sits in; cleared once it opens.</summary>
        public static bool OpenMenu;

        public static ObjectPool modLemonUIObjectPool = new ObjectPool();

        readonly NativeMenu menu = new NativeMenu("Customisation", "");

        public SpecializationMenu()
        {
            modLemonUIObjectPool.Add(menu);
            Tick += OnTick;
        }

        void OnTick(object sender, EventArgs e)
        {
            Vehicle vehicle = Game.Player.Character.CurrentVehicle;
            if (OpenMenu && vehicle != null)
            {
                Open(vehicle);
                OpenMenu = false;
            }
            modLemonUIObjectPool.Process();
        }

        /// <summary>A list item for each mod kind that SaveCar keeps and for both colours; a change applies to the car at once.</summary>
        void Open(Vehicle vehicle)
        {
            menu.Clear();
            menu.Subtitle = vehicle.FriendlyName;
            foreach (VehicleMod mod in SaveCar.ModKeys.Values.Distinct())
            {
                var item = new NativeListItem<int>(mod.ToString(), Enumerable.Range(-1, 6).ToArray());
                item.SelectedIndex = vehicle.GetMod(mod) + 1;
                item.ItemChanged += (s, e) => vehicle.SetMod(mod, item.SelectedItem, false);
                menu.Add(item);
            }
            VehicleColor[] colours = Enumerable.Range(0, 160).Select(i => (VehicleColor)i).ToArray();
            var primary = new NativeListItem<VehicleColor>("Primary Colour", colours) { SelectedIndex = (int)vehicle.PrimaryColor };
            primary.ItemChanged += (s, e) => vehicle.PrimaryColor = primary.SelectedItem;
            var secondary = new NativeListItem<VehicleColor>("Secondary Colour", colours) { SelectedIndex = (int)vehicle.SecondaryColor };
            secondary.ItemChanged += (s, e) => vehicle.SecondaryColor = secondary.SelectedItem;
            menu.Add(primary);
            menu.Add(secondary);
            menu.Visible = true;
        }
    }
}
