/*
 * Runs a car showroom and a ten-slot personal garage as one ScriptHookVDotNet script, driven by
 * OnTick. The first tick builds the LemonUI menus from the vehicle list file, spawns two rotating
 * display cars and places the blips. Later ticks draw markers, read the context key near each
 * marker and open the matching menu. A purchase either delivers a car outside the showroom or,
 * inside the garage, replaces the car in the chosen slot. Slot cars live in Vehicle1 to Vehicle10
 * and persist through one ini file per slot, and every slot read or write here is preceded by a
 * LoadIniFile call for that slot's file on the shared SaveCarHelper.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using LemonUI;
using LemonUI.Menus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Media;
using System.Drawing;
using LemonUI.Elements;
using HKHModHelperNew;
using Control = GTA.Control;

namespace TheCriminalEnterpriseLuxuryAutos
{
    /// <summary>
    /// All state is shared through fields: the slot cars, the preview and bought cars, the camera,
    /// the menu pools, and several flags and GameTime deadlines that OnTick reads and the menu
    /// handlers write. Menu callbacks fire from inside the pool Process calls made on the tick.
    /// Script.Wait inside a handler or the tick pauses the whole script, so nothing else in this
    /// class runs during those waits.
    /// </summary>
    public class LuxuryAutosScript : Script
    {
        /// <summary>
        /// Created in Setup, registered in modLemonUIObjectPool and GLemonUIMenusNativeMenus, and
        /// given the shared black banner there.
        /// </summary>
        private NativeMenu mainMenu;

        /// <summary>
        /// True from EnterPersonalStorage until the player leaves the garage on foot or with a car.
        /// It switches the buy handler from showroom delivery to slot replacement, enables the slot
        /// picker, and selects which markers and key prompts OnTick handles.
        /// </summary>
        public bool inPersonalStorage = false;

        /// <summary>
        /// One helper instance serves every slot. Callers load the slot's ini with LoadIniFile
        /// right before CheckCar, Load, Save, SaveWithoutDelete or SaveName, and ResetBoughtVehicle
        /// writes through its Config, so the order of those calls decides which slot file is read
        /// or changed.
        /// </summary>
        public HKHModHelperNew.SaveCar SaveCarHelper = new HKHModHelperNew.SaveCar();

        /// <summary>
        /// Ends with a backslash. Slot files are formed by appending "//Garage//SlotN.ini", or
        /// "Garage//SlotN.ini" in the in-garage save key handler, so the full paths mix separators;
        /// Windows path handling treats both forms as the same file.
        /// </summary>
        public string path = "scripts\\TheCriminalEnterprises_LuxuryAutos\\VIPParking\\";

        /// <summary>
        /// Ten parking spots for the slot cars, all at the same height. Slot N always pairs
        /// VehicleNLoc with VehicleNRot, both in LoadVehicles and in the in-garage buy path.
        /// </summary>
        public Vector3 Vehicle1Loc = new Vector3(1281.252f, 241.55f, -49.47f);
        public Vector3 Vehicle2Loc = new Vector3(1281.252f, 250.1124f, -49.47f);
        public Vector3 Vehicle3Loc = new Vector3(1281.252f, 258.368f, -49.47f);
        public Vector3 Vehicle4Loc = new Vector3(1295.403f, 249.895f, -49.47f);
        public Vector3 Vehicle5Loc = new Vector3(1294.918f, 240.99f, -49.47f);
        public Vector3 Vehicle6Loc = new Vector3(1294.861f, 231.73f, -49.47f);
        public Vector3 Vehicle7Loc = new Vector3(1309.45f, 231.79f, -49.47f);
        public Vector3 Vehicle8Loc = new Vector3(1309.508f, 241.57f, -49.47f);
        public Vector3 Vehicle9Loc = new Vector3(1309.385f, 249.5f, -49.47f);
        public Vector3 Vehicle10Loc = new Vector3(1309.38f, 258.53f, -49.47f);

        /// <summary>
        /// Live entities for the ten slots, null when no car is spawned for that slot. They are
        /// filled only while the player is inside (by LoadVehicles or a purchase) and cleared by
        /// DeleteVehicles on the way out, so a null field does not mean the slot's ini is empty.
        /// </summary>
        public Vehicle Vehicle1;
        public Vehicle Vehicle2;
        public Vehicle Vehicle3;
        public Vehicle Vehicle4;
        public Vehicle Vehicle5;
        public Vehicle Vehicle6;
        public Vehicle Vehicle7;
        public Vehicle Vehicle8;
        public Vehicle Vehicle9;
        public Vehicle Vehicle10;


        /// <summary>
        /// Headings in degrees passed to World.CreateVehicle for each slot. Slot 5 is the only one
        /// at 90; the other nine use -90.
        /// </summary>
        public float Vehicle1Rot = -90;
        public float Vehicle2Rot = -90;
        public float Vehicle3Rot = -90;
        public float Vehicle4Rot = -90;
        public float Vehicle5Rot = 90;
        public float Vehicle6Rot = -90;
        public float Vehicle7Rot = -90;
        public float Vehicle8Rot = -90;
        public float Vehicle9Rot = -90;
        public float Vehicle10Rot = -90;

        public float Margin = 0;


        /// <summary>
        /// Created on the first tick and toggled by the context key at RemoveOrAddVehicleMarker. It
        /// holds the request and remove submenus that SetupRemoveOrAddVehicleMenu attaches.
        /// </summary>
        public LemonUI.Menus.NativeMenu RemoveOrAddVehicleMenu;
        /// <summary>
        /// Parent of the fifteen category submenus. The showroom marker toggles it, and the Dive
        /// key reopens it when no item has been highlighted yet.
        /// </summary>
        private LemonUI.Menus.NativeMenu Catag;
        /// <summary>
        /// Toggled while driving at GarageEnterance. Its submenu from SetupGarage lists the ten
        /// slots that start the save scene.
        /// </summary>
        public LemonUI.Menus.NativeMenu SaveAVehicle;

        /// <summary>
        /// Inside the garage: the add/remove menu marker, and the point where the player appears on
        /// entry and where the on-foot exit prompt is shown.
        /// </summary>
        public Vector3 RemoveOrAddVehicleMarker = new Vector3(1285.97f, 226.49f, -50.07f);
        public Vector3 PersonalStorageExit = new Vector3(1249.73f, 229.98f, -48.93f);
        /// <summary>
        /// Parent of RemoveOrAddVehicleMenu and SaveAVehicle. OnTick hides it again on any tick it
        /// is visible, so its children are reached only by setting their own Visible from their
        /// markers.
        /// </summary>
        public LemonUI.Menus.NativeMenu PersonalStorageMenu;

        /// <summary>
        /// Showroom categories. The numbering follows C#: Compacts is 0 up to Vans at 12, then
        /// Military is 19 and Commercial 20. SetupRemoveOrAddVehicleMenu compares these ints with
        /// the game's class number, so a vehicle whose class is 13 to 18 or above 20 lands in no
        /// category. ToString keeps the underscores, so a title reads "Sports_Classics".
        /// </summary>
        public enum LandVehicles
        {
            Compacts,
            Sedans,
            SUVs,
            Coupes,
            Muscle,
            Sports_Classics,
            Sports,
            Super,
            Motorcycles,
            Off_Road,
            Industrial,
            Utility,
            Vans,
            Military = 19,
            Commercial,
        }

        public string Price = "000"; // The string Price will be changed shortly after they are put into a vehicle catagory

        public string Model = ""; // The string we use to spawn vehicles, it will be changed accordingly to the vehicle

        /// <summary>
        /// Scratch value. The list parser writes each line's spawn name here, and the item handlers
        /// overwrite it with the chosen name when an item is highlighted or bought.
        /// </summary>
        public string CurrentSpawnName = "";

        public string ListPath = "scripts\\HKHModHelper\\AllVehicles.ini"; // Note this is the path to the file which will be used to check vehicle catagories and prices

        /// <summary>
        /// Pool for the showroom and garage menus, created on the first tick. OnTick processes it
        /// each tick and checks AreAnyVisible on it to decide when a preview has ended.
        /// </summary>
        private ObjectPool RemoveLemonUIObjectPool;

        /// <summary>
        /// Last car delivered outside the showroom. A new purchase deletes the previous one; once
        /// the player comes within 10 m, its blip is hidden and the car is released to the game.
        /// </summary>
        public Vehicle BoughtVehicle;

        /// <summary>
        /// Map blips made on the first tick and removed on shutdown. The VIP parking blip is
        /// recoloured every tick and made fully transparent beyond 100 m from GarageEnterance.
        /// </summary>
        public Blip LuxuryAutoBlip;
        public Blip VIPParkingBlip;
        /// <summary>
        /// Two showroom cars picked at random from PossibleDisplayVehicles and replaced every three
        /// minutes of game time. DisplayVehicle2 stands on the same spot as the preview car, so it
        /// is hidden and frozen while browsing and shown again when the preview ends or a car is
        /// bought.
        /// </summary>
        public Vehicle DisplayVehicle1;
        public Vehicle DisplayVehicle2;
        /// <summary>
        /// The car the player sits in while browsing. Each highlighted menu item deletes it and
        /// spawns a new one at the DisplayVehicle2 spot.
        /// </summary>
        public Vehicle PreviewVehicle;
        /// <summary>
        /// Set by the showroom marker. While true, OnTick draws the Dive prompt, skips the
        /// display-car rotation and watches for all menus closing to end the preview.
        /// </summary>
        public bool PreviewingVehicles = false;



        //BELOW : LIST OF DEFAULT COLOURS

        public List<VehicleColor> DefaultColours = new List<VehicleColor>() {
            VehicleColor.MetallicTorinoRed,
            (VehicleColor)138,
            VehicleColor.MetallicRacingGreen,
            (VehicleColor)140,
            (VehicleColor)91,
            VehicleColor.MetallicBlack,
            VehicleColor.MetallicWhite,
        };

        /// <summary>
        /// Pool for mainMenu and the slot-save submenu built in SetupGarage. It is separate from
        /// RemoveLemonUIObjectPool, so SaveVehicleAdv closes menus in both with separate calls.
        /// </summary>
        private ObjectPool modLemonUIObjectPool;

        /// <summary>
        /// Deleted on entering the garage and on the on-foot exit whenever they are not null.
        /// </summary>
        public Ped PersonalStorageBulkDealer;
        public Ped PersonalStorageDealer;

        /// <summary>
        /// True only while SaveVehicleAdv plays its drive-in camera scene.
        /// </summary>
        public bool PlayingPanCameraScene = false;

        /// <summary>
        /// One scripted camera shared by the save scene and the showroom preview. Each user
        /// destroys the current one before creating a new one, and the end of a preview, a purchase
        /// from a preview and shutdown all destroy it.
        /// </summary>
        public Camera MainCam;

        /// <summary>
        /// Drive-in point. Within 2 m in a car, the save menu can be opened; SaveVehicleAdv
        /// teleports the car here to start its scene, and the VIP blip is placed here.
        /// </summary>
        public Vector3 GarageEnterance = new Vector3(-768.12f, -245.9f, 36.23f);

        /// <summary>
        /// False until the first tick has built the pool, menus, blips and display cars. The
        /// showroom, menu and garage-marker logic in OnTick runs only once it is true.
        /// </summary>
        public bool FirstTickSetupDone;

        public ScaledRectangle RectangleGUI = new ScaledRectangle(new PointF(0, 0), new Size(0, 0)); // This is the Scaleform for lemon ui

        public List<NativeMenu> GLemonUIMenusNativeMenus = new List<NativeMenu>(); //This is a list which is used to keep track of all menus

        public Vector3 FootEnterance = new Vector3(-770.35f, -240.6f, 36.23f); // Where your custom vehicles will be spawned when you personal storage is activated
        /// <summary>
        /// Heading the player faces at the door, and the car faces when the save scene starts.
        /// ExitWithVehicle turns the car the other way: 22.78 - 180 = -157.22.
        /// </summary>
        public float Enterheading = 22.78f;

        /// <summary>
        /// Gate for every garage marker in OnTick; only the value 1 shows them, and it starts at 1.
        /// </summary>
        public int PersonalStorageBought = 1;
        //WARNING: For some people "1686" blip's are refusing to appear on the map


        public string scaleformTitle = "Vehicle Bought"; // Scaleform message variables
        /// <summary>
        /// Filled on purchase. For a price of 1000 in an en-US culture it reads the car's name
        /// followed by " bought for ~g~$1,000.00".
        /// </summary>
        public string scaleformDescription;
        public bool ShowscaleformMessage; // Shows the scaleform
        public bool scaleformMessageRunning = false; // This will return if the scaleform is still running

        /// <summary>
        /// Showroom entry marker. Within 2 m the context key starts browsing, and the player is put
        /// back here when a preview ends or a car is bought.
        /// </summary>
        public Vector3 LuxuryAutosMarker = new Vector3(-803.4f, -223.97f, 36.22f);
        public int BlipIndex = 825;

        /// <summary>
        /// Shared generator used to pick the display cars; ResetBoughtVehicle creates its own
        /// Random instead.
        /// </summary>
        private Random R = new Random();
        /// <summary>
        /// Spawn names gathered by BuyVehicleFromCatagory, one entry for each list line placed in a
        /// category. It must be non-empty before the display cars are picked.
        /// </summary>
        public List<string> PossibleDisplayVehicles = new List<string>();
        /// <summary>
        /// Game.GameTime in milliseconds at which the display cars are next replaced. It is set to
        /// the current time plus 180000 (3 × 60 × 1000).
        /// </summary>
        public int NextDisplayVehiclesChange;


        // Menu options (useful over multimpliule scripts)

        public int MenuOpenType = 0;
        // LuxuryAutos = 0
        // Modshop = 1


        // Switch display
        public bool SwitchingMenuType = false;
        /// <summary>
        /// GameTime deadline one second after a Dive press. Until it passes, SwitchingMenuType
        /// stays true, which stops the preview from ending while both pools are briefly hidden
        /// during the swap.
        /// </summary>
        public int SwitchMenuOffDelay = 0;

        /// <summary>
        /// True for five seconds after a Dive press, until PreviewHoldOffDelay. While set,
        /// highlighting a showroom item does not delete and respawn the preview car, so returning
        /// to the buy menu keeps the car that was just being modified.
        /// </summary>
        public bool PreviewOnHold = false;
        public int PreviewHoldOffDelay = 0;

        /// <summary>
        /// Menu and index of the last highlighted showroom item. The Selected handler records them
        /// so the Dive key can reopen the same menu at the same item.
        /// </summary>
        public NativeMenu LastKnownMenu;
        public int LastSelectedItem;


        public string GaragePath;

        /// <summary>
        /// Loads the main ini, attaches the Tick and Aborted handlers and builds the first menu.
        /// The showroom and garage menus are built later, on the first tick, because they need the
        /// pool created there.
        /// </summary>
        public LuxuryAutosScript()

        {



            LoadIniFile("scripts\\TheCriminalEnterprises_LuxuryAutos\\Main.ini");

            Tick += OnTick;

            // Aborted runs onShutdown, which removes the camera, cars and blips this script
            // created when the script stops.
            Aborted += onShutdown;

            Setup();
        }

        /// <summary>
        /// Creates the mod pool and mainMenu, then builds the black banner and assigns it to every
        /// menu listed so far. At this point only mainMenu is in GLemonUIMenusNativeMenus, so
        /// OnTick runs the same banner loop again once the other menus exist.
        /// </summary>
        public void Setup()
        {
            modLemonUIObjectPool = new ObjectPool(); // This creates a new object pool which is used to keep track of handle overlapping

            mainMenu = new NativeMenu("Luxury Autos", "Select an Option"); //this creates a main menu which will be used to import and provide a starting point for custom menus

            GLemonUIMenusNativeMenus.Add(mainMenu); // This is used to add the vairiable main menu to the list we created called GLemonUIMenusNativeMenus (NOTE: i have dramatically reduced the name)

            modLemonUIObjectPool.Add(mainMenu); // This adds the main menu to the lemon ui object pool

            // THE CODE BELOW SETS THE MAIN PAGE BANNER FOR THE MENUS (I AM USING A BLACK BANNER)

            CreateBanner();

            // CreateBanner must run before this loop. SetBanner assigns whatever RectangleGUI
            // holds at call time, and before CreateBanner that is the zero-size rectangle from the
            // field initialiser.
            for (int i = 0; i < GLemonUIMenusNativeMenus.Count(); i++)
            {
                NativeMenu gNM = GLemonUIMenusNativeMenus[i];
                SetBanner(gNM);
            }
        }


        /// <summary>
        /// Loads the shared static Config. Any exception from ScriptSettings.Load is swallowed,
        /// which leaves Config at its previous value, null on the first load.
        /// </summary>
        private void LoadIniFile(string iniName)
        {
            try
            {
                Config = ScriptSettings.Load(iniName);
            }
            catch (Exception e)
            {
            }
        }

        // This is the custom notify i use for just about every sell script


        // This will create a notification with a passed in string
        public static void TextNotification(string avatar, string author, string title, string message)
        {
            // Plays a frontend beep, then posts the notification through three raw native calls.
            // The message goes to the middle call, the avatar string is passed twice to the last
            // call with the title and author, and the int that call returns is discarded.
            Function.Call(Hash.PLAY_SOUND_FRONTEND, -1, "CONFIRM_BEEP", "HUD_MINI_GAME_SOUNDSET");
            Function.Call((Hash)0x202709F4C58A0424, "STRING");
            Function.Call((Hash)0x6C188BE134E074AA, message);

            Function.Call<int>((Hash)0x1CCD9A37359072CF, avatar, avatar, true, 0, title, author);
        }



        // This will be used to displayhelp text such as markers on men
        public void DisplayHelpTextThisFrame(string helpText, int Shape)
        {

            // Text is handed to the raw native in pieces of at most 99 characters. For 150
            // characters, the loop sends indexes 0–98, then 99–149 because Math.Min gives 51, and
            // stops when counter reaches 198; an empty string sends no piece at all.
            const int maxStringLength = 99;

            // The pieces are sent between the opening raw call and the closing one; the closing
            // call also receives Shape as its last argument. Every caller in this class passes 1
            // for Shape and calls this on each tick the prompt should show.
            Function.Call((Hash)0x8509B634FBE7DA11, "CELL_EMAIL_BCON");
            {
                int counter = 0;
                while (counter < helpText.Length)
                {
                    Function.Call((Hash)0x6C188BE134E074AA, helpText.Substring(counter, Math.Min(maxStringLength, helpText.Length - counter)));
                    counter += maxStringLength;
                }
            }
            Function.Call((Hash)0x238FFE5C7B0498A6, 0, 0, 1, Shape);

        }

        // Is used to request a Model, how to use: Model BOXVILLE = RequestModel("BOXVILE")
        public Model RequestModel(string Name)
        {
            // Builds the Model from the name and requests it. If the game reports it in the image
            // and valid, the script waits in 50 ms steps with no upper limit until it loads, so a
            // model that never finishes loading keeps the script waiting here. Otherwise the model
            // is released and still returned, and callers pass it straight to World.CreateVehicle.
            Model HashKey = new Model(Name);
            // This overload passes 1 and the others pass 250. The bool result is ignored because
            // the loop below does the waiting.
            HashKey.Request(1);
            if (HashKey.IsInCdImage && HashKey.IsValid)
            {
                while (!HashKey.IsLoaded)
                {
                    Script.Wait(50);
                }
                return HashKey;
            }
            else
            {
                HashKey.MarkAsNoLongerNeeded();
                return HashKey;
            }
        }

        // These are used as if the first does not work
        public Model RequestModel(int Name)
        {
            // Same flow as the string overload, for a numeric model hash.
            Model HashKey = new Model(Name);
            HashKey.Request(250); // In milla-seconds
            if (HashKey.IsInCdImage && HashKey.IsValid)
            {
                while (!HashKey.IsLoaded)
                {
                    Script.Wait(50);
                }
                return HashKey;
            }
            else
            {
                HashKey.MarkAsNoLongerNeeded();
                return HashKey;
            }
        }

        public Model RequestModel(PedHash Name)
        {
            // Same flow as the string overload, for a ped hash.
            Model HashKey = new Model(Name);
            HashKey.Request(250); // In milla-seconds
            if (HashKey.IsInCdImage && HashKey.IsValid)
            {
                while (!HashKey.IsLoaded)
                {
                    Script.Wait(50);
                }
                return HashKey;
            }
            else
            {
                HashKey.MarkAsNoLongerNeeded();
                return HashKey;
            }
        }

        public Model RequestModel(VehicleHash Name)
        {
            // Same flow as the string overload, for a VehicleHash value.
            Model HashKey = new Model(Name);
            HashKey.Request(250); // In milla-seconds
            if (HashKey.IsInCdImage && HashKey.IsValid)
            {
                while (!HashKey.IsLoaded)
                {
                    Script.Wait(50);
                }
                return HashKey;
            }
            else
            {
                HashKey.MarkAsNoLongerNeeded();
                return HashKey;
            }
        }



        // This used to load the garage vehicles and spawn them in the VIP Parking
        public void LoadVehicles()
        {
            // Clearing first means a second call replaces the parked cars instead of stacking
            // copies. DeleteVehicles also nulls every slot field, so the checks below start from
            // empty slots.
            DeleteVehicles();


            // This first pass reads the model saved for each of the ten slots. Afterwards
            // SaveCarHelper has Slot10's file loaded, so each spawn block below loads its own slot
            // file again before CheckCar and Load.
            SaveCarHelper.LoadIniFile(path + "//Garage//Slot1.ini");
            Model Vehicle1Model = SaveCarHelper.CheckCar(path + "//Garage//Slot1.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot2.ini");
            Model Vehicle2Model = SaveCarHelper.CheckCar(path + "//Garage//Slot2.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot3.ini");
            Model Vehicle3Model = SaveCarHelper.CheckCar(path + "//Garage//Slot3.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot4.ini");
            Model Vehicle4Model = SaveCarHelper.CheckCar(path + "//Garage//Slot4.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot5.ini");
            Model Vehicle5Model = SaveCarHelper.CheckCar(path + "//Garage//Slot5.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot6.ini");
            Model Vehicle6Model = SaveCarHelper.CheckCar(path + "//Garage//Slot6.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot7.ini");
            Model Vehicle7Model = SaveCarHelper.CheckCar(path + "//Garage//Slot7.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot8.ini");
            Model Vehicle8Model = SaveCarHelper.CheckCar(path + "//Garage//Slot8.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot9.ini");
            Model Vehicle9Model = SaveCarHelper.CheckCar(path + "//Garage//Slot9.ini");

            SaveCarHelper.LoadIniFile(path + "//Garage//Slot10.ini");
            Model Vehicle10Model = SaveCarHelper.CheckCar(path + "//Garage//Slot10.ini");

            // A slot counts as empty when CheckCar gives null or the "null" name that RemoveSlotN
            // writes with SaveName. Otherwise the car is spawned at the slot's spot and heading,
            // SaveCarHelper.Load is given the new car with that slot's file loaded, and the car is
            // made undriveable so it stays parked until the player leaves with it.
            if (Vehicle1Model != "null" && Vehicle1Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot1.ini");
                // CheckCar is called again on the reloaded file, and its result, not
                // Vehicle1Model, is what gets spawned.
                Model Vehicle1Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot1.ini");
                Vehicle1 = World.CreateVehicle(Vehicle1Model2, Vehicle1Loc, Vehicle1Rot);
                SaveCarHelper.Load(Vehicle1);
                Vehicle1.IsDriveable = false;
            }

            if (Vehicle2Model != "null" && Vehicle2Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot2.ini");
                Model Vehicle2Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot2.ini");
                Vehicle2 = World.CreateVehicle(Vehicle2Model2, Vehicle2Loc, Vehicle2Rot);
                SaveCarHelper.Load(Vehicle2);
                Vehicle2.IsDriveable = false;
            }

            if (Vehicle3Model != "null" && Vehicle3Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot3.ini");
                Model Vehicle3Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot3.ini");
                Vehicle3 = World.CreateVehicle(Vehicle3Model2, Vehicle3Loc, Vehicle3Rot);
                SaveCarHelper.Load(Vehicle3);
                Vehicle3.IsDriveable = false;
            }

            if (Vehicle4Model != "null" && Vehicle4Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot4.ini");
                Model Vehicle4Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot4.ini");
                Vehicle4 = World.CreateVehicle(Vehicle4Model2, Vehicle4Loc, Vehicle4Rot);
                SaveCarHelper.Load(Vehicle4);
                Vehicle4.IsDriveable = false;
            }

            if (Vehicle5Model != "null" && Vehicle5Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot5.ini");
                Model Vehicle5Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot5.ini");
                Vehicle5 = World.CreateVehicle(Vehicle5Model2, Vehicle5Loc, Vehicle5Rot);
                SaveCarHelper.Load(Vehicle5);
                Vehicle5.IsDriveable = false;
            }

            if (Vehicle6Model != "null" && Vehicle6Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot6.ini");
                Model Vehicle6Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot6.ini");
                Vehicle6 = World.CreateVehicle(Vehicle6Model2, Vehicle6Loc, Vehicle6Rot);
                SaveCarHelper.Load(Vehicle6);
                Vehicle6.IsDriveable = false;
            }

            if (Vehicle7Model != "null" && Vehicle7Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot7.ini");
                Model Vehicle7Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot7.ini");
                Vehicle7 = World.CreateVehicle(Vehicle7Model2, Vehicle7Loc, Vehicle7Rot);
                SaveCarHelper.Load(Vehicle7);
                Vehicle7.IsDriveable = false;
            }

            if (Vehicle8Model != "null" && Vehicle8Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot8.ini");
                Model Vehicle8Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot8.ini");
                Vehicle8 = World.CreateVehicle(Vehicle8Model2, Vehicle8Loc, Vehicle8Rot);
                SaveCarHelper.Load(Vehicle8);
                Vehicle8.IsDriveable = false;
            }

            if (Vehicle9Model != "null" && Vehicle9Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot9.ini");
                Model Vehicle9Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot9.ini");
                Vehicle9 = World.CreateVehicle(Vehicle9Model2, Vehicle9Loc, Vehicle9Rot);
                SaveCarHelper.Load(Vehicle9);
                Vehicle9.IsDriveable = false;
            }

            // Slots 2 to 10 repeat the slot 1 steps, each with its own file, field, spot and
            // heading.
            if (Vehicle10Model != "null" && Vehicle10Model != null)
            {
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot10.ini");
                Model Vehicle10Model2 = SaveCarHelper.CheckCar(path + "//Garage//Slot10.ini");
                Vehicle10 = World.CreateVehicle(Vehicle10Model2, Vehicle10Loc, Vehicle10Rot);
                SaveCarHelper.Load(Vehicle10);
                Vehicle10.IsDriveable = false;
            }
        }

        /// <summary>
        /// Deleted cars are set to null here, so later null checks see the slots as empty.
        /// </summary>
        public void DeleteVehicles()
        {
            // Each slot is checked and cleared on its own, so slots that were never spawned are
            // skipped. Only the entities are removed; the slot ini files keep their saved cars.
            if (Vehicle1 != null)
            {
                Vehicle1.Delete();
                Vehicle1 = null;
            }

            if (Vehicle2 != null)
            {
                Vehicle2.Delete();
                Vehicle2 = null;
            }

            if (Vehicle3 != null)
            {
                Vehicle3.Delete();
                Vehicle3 = null;
            }

            if (Vehicle4 != null)
            {
                Vehicle4.Delete();
                Vehicle4 = null;
            }

            if (Vehicle5 != null)
            {
                Vehicle5.Delete();
                Vehicle5 = null;
            }

            if (Vehicle6 != null)
            {
                Vehicle6.Delete();
                Vehicle6 = null;
            }

            if (Vehicle7 != null)
            {
                Vehicle7.Delete();
                Vehicle7 = null;
            }

            if (Vehicle8 != null)
            {
                Vehicle8.Delete();
                Vehicle8 = null;
            }

            if (Vehicle9 != null)
            {
                Vehicle9.Delete();
                Vehicle9 = null;
            }

            if (Vehicle10 != null)
            {
                Vehicle10.Delete();
                Vehicle10 = null;
            }

        }


        // This will select a saved slot then empty it

        private void RemoveSlot1(object sender, EventArgs item) // Remove Slot 1
        {
            // Only a spawned car can be removed. The slot file's name is set to "null", which
            // LoadVehicles treats as empty; then the entity is deleted and the field cleared. With
            // no spawned car, for example after DeleteVehicles has run, the file is left unchanged
            // and only a notice is shown.
            if (Vehicle1 != null)
            {

                // The slot file is loaded before SaveName, so the "null" name goes into slot 1's
                // file and not into whichever file the helper had open.
                SaveCarHelper.LoadIniFile(path + "//Garage//Slot1.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle

                Vehicle1.Delete();
                Vehicle1 = null;
                UI.Notify("Ok Vehicle in Slot 1 has been removed");
            }
            else
            {
                UI.Notify("There is no vehicle in ins Slot 1");
            }
        }

        private void RemoveSlot2(object sender, EventArgs item) // Remove Slot 2
        {
            // Same steps as RemoveSlot1, for slot 2.
            if (Vehicle2 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot2.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle

                Vehicle2.Delete();
                Vehicle2 = null;
                UI.Notify("Ok Vehicle in Slot 2 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 2");
            }
        }

        private void RemoveSlot3(object sender, EventArgs item) // Remove Slot 3
        {
            if (Vehicle3 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot3.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle3.Delete();
                Vehicle3 = null;
                UI.Notify("Ok Vehicle in Slot 3 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 3");
            }
        }

        /// <summary>
        /// Same steps as RemoveSlot1, for slot 4, plus a call to SaveCarHelper.Delete after the
        /// name is written and before the entity is deleted.
        /// </summary>
        private void RemoveSlot4(object sender, EventArgs item) // Remove Slot 4
        {
            if (Vehicle4 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot4.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle

                SaveCarHelper.Delete();

                Vehicle4.Delete();
                Vehicle4 = null;
                UI.Notify("Ok Vehicle in Slot 4 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 4");
            }
        }

        /// <summary>
        /// Slots 5 to 10 follow the RemoveSlot1 steps with their own file and field.
        /// </summary>
        private void RemoveSlot5(object sender, EventArgs item) // Remove Slot 5
        {
            if (Vehicle5 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot5.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle5.Delete();
                Vehicle5 = null;
                UI.Notify("Ok Vehicle in Slot 5 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 5");
            }
        }

        private void RemoveSlot6(object sender, EventArgs item) // Remove Slot 6
        {
            if (Vehicle6 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot6.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle6.Delete();
                Vehicle6 = null;
                UI.Notify("Ok Vehicle in Slot 6 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 6");
            }
        }

        private void RemoveSlot7(object sender, EventArgs item) // Remove Slot 7
        {
            if (Vehicle7 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot7.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle7.Delete();
                Vehicle7 = null;
                UI.Notify("Ok Vehicle in Slot 7 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 7");
            }
        }

        private void RemoveSlot8(object sender, EventArgs item) // Remove Slot 8
        {
            if (Vehicle8 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot8.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle8.Delete();
                Vehicle8 = null;
                UI.Notify("Ok Vehicle in Slot 8 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 8");
            }
        }

        private void RemoveSlot9(object sender, EventArgs item) // Remove Slot 9
        {
            if (Vehicle9 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot9.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle9.Delete();
                Vehicle9 = null;
                UI.Notify("Ok Vehicle in Slot 9 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 9");
            }
        }

        private void RemoveSlot10(object sender, EventArgs item) // Remove Slot 10
        {
            if (Vehicle10 != null)
            {

                SaveCarHelper.LoadIniFile(path + "//Garage//Slot10.ini");
                SaveCarHelper.SaveName("null");

                //You Can Stop here if you want or have these features on a certain mod or vehicle



                Vehicle10.Delete();
                Vehicle10 = null;
                UI.Notify("Ok Vehicle in Slot 10 has been removed");

            }
            else
            {
                UI.Notify("There is no vehicle in Slot 10");
            }
        }


        /// <summary>
        /// Writes a stock setup into the slot file that is currently loaded: every mod id as -1,
        /// toggles off, tint 0, neon and smoke black, empty plate text, and one random default
        /// colour for both primary and secondary paint; then it saves. The caller must load the
        /// target slot first. The buy path calls it right after SaveWithoutDelete, so these
        /// defaults replace the entries that call wrote.
        /// </summary>
        public void ResetBoughtVehicle()
        {
            Random r = new Random();
            // Next(0, Count) picks an index from 0 to Count - 1, here 0 to 6 for the seven
            // DefaultColours.
            VehicleColor colour = DefaultColours[r.Next(0, DefaultColours.Count)];

            SaveCarHelper.Config.SetValue<int>("Configurations", "Roof", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "AerialsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "AirfilterId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "ArchCoverId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "ArmorId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "BackWheelsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "BrakesId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "ColumnShifterLeversId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "DashboardId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "DialDesignId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "DoorSpeekersId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "EngineId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "EngineBlockId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "ExaustId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "FenderId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "FrameId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "FrontBumperId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "FrontWheelsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "GrilleId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "HoodId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "HornsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "HydralicsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "LiveryId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "SecondaryVehicleLivery", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "OrnamentsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "PlaquesId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "Plateholder", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "RearBumperId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "RightFenderId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "SeatsId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "speakers", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "speakers", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "SpoilersId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "SteeringWheelId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "StrutId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "RoofId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "SuspensionId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "TransmissionId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "TrimDesignId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "TrimDesignId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "TrunkId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "VanityPlatesId", -1);
            SaveCarHelper.Config.SetValue<int>("Configurations", "WindowId", -1);
            SaveCarHelper.Config.SetValue<VehicleWindowTint>("Configurations", "TintId", 0);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "Wheelcolour", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "DashBoardColour", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "PearlCent", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<System.Drawing.Color>("Configurations", "NeonColour", System.Drawing.Color.Black);
            SaveCarHelper.Config.SetValue<string>("Configurations", "PlanteNo", "");
            SaveCarHelper.Config.SetValue<bool>("Configurations", "CustomTiresOn", false);
            SaveCarHelper.Config.SetValue<int>("Configurations", "Blades", -1);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "HasXenonLights", false);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "TurboActive", false);
            SaveCarHelper.Config.SetValue<int>("Configurations", "LightColor", -1);
            SaveCarHelper.Config.SetValue<System.Drawing.Color>("Configurations", "NeonColor", System.Drawing.Color.Black);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "RightNeonOn", false);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "LeftNeonOn", false);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "FrontNeonOn", false);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "BackNeonOn", false);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "Wheelcolour", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "DashBoardColour", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<System.Drawing.Color>("Configurations", "TireSmokeColor", System.Drawing.Color.Black);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "TireSmoke", false);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "TrimColor", VehicleColor.MatteBlack);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "BulletProofTires", false);
            SaveCarHelper.Config.SetValue<int>("Configurations", "WheelType", -1);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "UseCustomPrimaryColor", false);
            // Both paint entries get the colour drawn above, with the custom-colour flags off.
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "PrimaryColor", colour);
            SaveCarHelper.Config.SetValue<bool>("Configurations", "UseCustomSecondaryColor", false);
            SaveCarHelper.Config.SetValue<VehicleColor>("Configurations", "SecondaryColor", colour);
            // The SetValue calls above change only the in-memory settings; this Save writes them
            // to the file.
            SaveCarHelper.Config.Save();
        }



        // This is a very long method which is used to buy the vehicles


        public unsafe void BuyVehicleFromCatagory(VehicleClass C, NativeMenu ParentMenu, string SpawnName, string FullName, string Price, NativeListItem<object> SelectedSlot, List<object> listofSlots)
        {
            // Called once for each list line that matched a category. It records the spawn name
            // for the display cars, adds a priced item to ParentMenu, and wires two handlers that
            // capture SpawnName, Price, SelectedSlot and listofSlots for this one item.
            PossibleDisplayVehicles.Add(SpawnName);
            float FPrice = 0;
            try
            {
                // int.Parse accepts only whole numbers in the default style, such as "250000" but
                // not "250,000" or "250000.5". A failed or out-of-range parse is swallowed, which
                // leaves FPrice at 0, so the item shows and sells for 0.
                FPrice = int.Parse(Price);
            }
            catch (Exception e)
            {
                //Did not convert properly...
            }

            // ToString("N") uses the current culture with two decimals, so 250000 becomes
            // "250,000.00" under en-US; the ~g~ prefix colours the price.
            NativeItem VehicleItem = new NativeItem(FullName + " : ~g~" + FPrice.ToString("N"));

            ParentMenu.Add(VehicleItem);

            // Selected fires when an item is highlighted. It records the menu and index for the
            // Dive toggle. Outside the garage, and unless PreviewOnHold is set, it swaps the
            // preview car: the old one is deleted, a new one spawned at the DisplayVehicle2 spot,
            // and the player seated in it with Alpha 0 so only the car shows.
            VehicleItem.Selected += (sender, item) =>
            {
                LastKnownMenu = ParentMenu;
                LastSelectedItem = ParentMenu.SelectedIndex;
                if (!inPersonalStorage && !PreviewOnHold)
                {
                    CurrentSpawnName = SpawnName; // Changes CurrentSpawnName to the vehicle spawning name

                    //Up above CurrentSpawnName is equal to nothing but here we take it's to be equal to our SpawnName
                    //This is key to making sure our preview vehicle is like the one we are buying

                    if (PreviewVehicle != null)
                    {
                        PreviewVehicle.Delete();
                    }


                    // Same position and heading as DisplayVehicle2, which the showroom marker
                    // hides before browsing starts.
                    PreviewVehicle = World.CreateVehicle(RequestModel(SpawnName), new Vector3(-790.66f, -236.03f, 37.2f), 132.8f);
                    if (PreviewVehicle != null)
                    {
                        Game.Player.Character.SetIntoVehicle(PreviewVehicle, VehicleSeat.Driver);
                        Game.Player.Character.Alpha = 0;
                    }
                }
            };

            // Activated fires when an item is confirmed. Price is parsed again and compared with
            // the player's money as a float. On success the cost is subtracted; then inside the
            // garage the chosen slot's car is replaced, and outside the car is delivered to the
            // showroom lot.
            VehicleItem.Activated += (sender, item) =>
            {

                // Price is a STRING< Money is an INT PLAYERONLY

                try
                {
                    FPrice = int.Parse(Price);
                }
                catch (Exception e)
                {
                    //Did not convert properly...
                }

                // A player holding exactly the price can buy.
                if (Game.Player.Money >= FPrice)
                {

                    // FPrice always comes from int.Parse, so the cast loses nothing; 1000 money
                    // minus a 1000 price leaves 0.
                    Game.Player.Money = Game.Player.Money - (int)FPrice;

                    CurrentSpawnName = SpawnName; // Changes CurrentSpawnName to the vehicle spawning name

                    //Up above CurrentSpawnName is equal to nothing but here we take it's to be equal to our SpawnName
                    //This is key to making sure our vehicle that we spawn is the one we have selected to buy

                    string VehicleSlotType = (string)listofSlots[SelectedSlot.SelectedIndex];

                    // SelectedSlot here is the slot picker of this item's own category, and its
                    // index picks from listofSlots, so index 2 gives "Slot3".
                    if (inPersonalStorage)
                    {
                        // Removes the vehicle which is at the current slot
                        if (VehicleSlotType.Equals("Slot1"))
                        {
                            // Deleting without nulling is enough here, because Vehicle1 is
                            // reassigned a few lines below.
                            if (Vehicle1 != null)
                            {
                                Vehicle1.Delete();
                            }

                            // The slot file is loaded before Save, so the helper works on slot 1's
                            // file.
                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot1.ini");

                            // The player's position is kept so that, after the warp out of the new
                            // car, they are put back where they stood at the menu marker.
                            Vector3 p = Game.Player.Character.Position;

                            SaveCarHelper.Save();

                            Vehicle1 = World.CreateVehicle(RequestModel(SpawnName), Vehicle1Loc, Vehicle1Rot);
                            // Seating the player makes the new car the current vehicle while
                            // SaveWithoutDelete runs on the reloaded slot file.
                            Game.Player.Character.SetIntoVehicle(Vehicle1, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot1.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            // ResetBoughtVehicle writes into the same slot file that was just
                            // loaded, replacing the saved mod and colour entries with the stock
                            // set and a random default colour.
                            ResetBoughtVehicle();

                            // WarpOut removes the player from the car at once; the next line then
                            // puts them back at p.
                            Game.Player.Character.Task.LeaveVehicle(Vehicle1, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            // Cars spawned by LoadVehicles are undriveable, but a freshly bought
                            // slot car is left driveable and unfrozen.
                            Vehicle1.IsDriveable = true;
                            Vehicle1.FreezePosition = false;
                        }

                        // Slots 2 to 10 repeat the slot 1 steps with their own file, field, spot
                        // and heading. The ifs are not chained with else, but only one slot string
                        // can match.
                        if (VehicleSlotType.Equals("Slot2"))
                        {
                            if (Vehicle2 != null)
                            {
                                Vehicle2.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot2.ini");
                            Vector3 p = Game.Player.Character.Position;
                            SaveCarHelper.Save();

                            Vehicle2 = World.CreateVehicle(RequestModel(SpawnName), Vehicle2Loc, Vehicle2Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle2, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot2.ini");
                            SaveCarHelper.SaveWithoutDelete();

                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle2, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle2.IsDriveable = true;
                            Vehicle2.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot3"))
                        {
                            if (Vehicle3 != null)
                            {
                                Vehicle3.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot3.ini");
                            Vector3 p = Game.Player.Character.Position;

                            SaveCarHelper.Save();

                            Vehicle3 = World.CreateVehicle(RequestModel(SpawnName), Vehicle3Loc, Vehicle3Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle3, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot3.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle3, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle3.IsDriveable = true;
                            Vehicle3.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot4"))
                        {
                            if (Vehicle4 != null)
                            {
                                Vehicle4.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot4.ini");
                            Vector3 p = Game.Player.Character.Position;
                            SaveCarHelper.Save();

                            Vehicle4 = World.CreateVehicle(RequestModel(SpawnName), Vehicle4Loc, Vehicle4Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle4, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot4.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle4, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle4.IsDriveable = true;
                            Vehicle4.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot5"))
                        {
                            if (Vehicle5 != null)
                            {
                                Vehicle5.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot5.ini");
                            Vector3 p = Game.Player.Character.Position;
                            SaveCarHelper.Save();

                            Vehicle5 = World.CreateVehicle(RequestModel(SpawnName), Vehicle5Loc, Vehicle5Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle5, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot5.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle5, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle5.IsDriveable = true;
                            Vehicle5.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot6"))
                        {
                            if (Vehicle6 != null)
                            {
                                Vehicle6.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot6.ini");
                            Vector3 p = Game.Player.Character.Position;
                            SaveCarHelper.Save();

                            Vehicle6 = World.CreateVehicle(RequestModel(SpawnName), Vehicle6Loc, Vehicle6Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle6, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot6.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle6, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle6.IsDriveable = true;
                            Vehicle6.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot7"))
                        {
                            if (Vehicle7 != null)
                            {
                                Vehicle7.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot7.ini");
                            Vector3 p = Game.Player.Character.Position;

                            SaveCarHelper.Save();

                            Vehicle7 = World.CreateVehicle(RequestModel(SpawnName), Vehicle7Loc, Vehicle7Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle7, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot7.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle7, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle7.IsDriveable = true;
                            Vehicle7.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot8"))
                        {
                            if (Vehicle8 != null)
                            {
                                Vehicle8.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot8.ini");
                            Vector3 p = Game.Player.Character.Position;

                            SaveCarHelper.Save();

                            Vehicle8 = World.CreateVehicle(RequestModel(SpawnName), Vehicle8Loc, Vehicle8Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle8, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot8.ini");
                            SaveCarHelper.SaveWithoutDelete();

                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle8, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle8.IsDriveable = true;
                            Vehicle8.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot9"))
                        {
                            if (Vehicle9 != null)
                            {
                                Vehicle9.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot9.ini");
                            Vector3 p = Game.Player.Character.Position;

                            SaveCarHelper.Save();

                            Vehicle9 = World.CreateVehicle(RequestModel(SpawnName), Vehicle9Loc, Vehicle9Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle9, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot9.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle9, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle9.IsDriveable = true;
                            Vehicle9.FreezePosition = false;
                        }

                        if (VehicleSlotType.Equals("Slot10"))
                        {
                            if (Vehicle10 != null)
                            {
                                Vehicle10.Delete();
                            }

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot10.ini");
                            Vector3 p = Game.Player.Character.Position;
                            SaveCarHelper.Save();

                            Vehicle10 = World.CreateVehicle(RequestModel(SpawnName), Vehicle10Loc, Vehicle10Rot);
                            Game.Player.Character.SetIntoVehicle(Vehicle10, VehicleSeat.Driver);

                            SaveCarHelper.LoadIniFile(path + "//Garage//Slot10.ini");
                            SaveCarHelper.SaveWithoutDelete();
                            ResetBoughtVehicle();

                            Game.Player.Character.Task.LeaveVehicle(Vehicle10, LeaveVehicleFlags.WarpOut);

                            Game.Player.Character.Position = p;

                            Vehicle10.IsDriveable = true;
                            Vehicle10.FreezePosition = false;
                        }
                    }
                    else
                    {
                        // Deletes the previous bought vehicle so there are no conflicts
                        if (BoughtVehicle != null)
                        {
                            // Only one delivered car is kept, so buying again deletes the previous
                            // one.
                            BoughtVehicle.Delete();
                        }

                        // When a preview car exists, the purchase is built from it. The camera is
                        // released, the player made visible again, previewing ended, and
                        // BoughtVehicle becomes the car DuplicateCar returns for the preview car.
                        if (PreviewVehicle != null)
                        {

                            //Camera Reset
                            if (MainCam != null)
                            {
                                // Camera release sequence also used when a preview ends and in the
                                // save scene: the raw call with first argument 0, then the camera
                                // is deactivated and destroyed.
                                Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                                MainCam.IsActive = false;
                                MainCam.Destroy();
                            }

                            // Alpha 255 undoes the Alpha 0 set when the player was seated in the
                            // preview car.
                            Game.Player.Character.Alpha = 255;

                            PreviewingVehicles = false;


                            // A separate SaveCar instance is used for the copy, so SaveCarHelper
                            // keeps whatever slot file it had loaded.
                            SaveCar SC = new SaveCar();

                            BoughtVehicle = SC.DuplicateCar(PreviewVehicle);

                            // All menus in RemoveLemonUIObjectPool are closed after buying from a
                            // preview.
                            RemoveLemonUIObjectPool.HideAll();
                        }
                        else
                        {
                            // Without a preview car, a stock car of the chosen model is spawned at
                            // the delivery spot.
                            BoughtVehicle = World.CreateVehicle(RequestModel(SpawnName), new Vector3(-797.99f, -247.234f, 36.35f), 29f);
                        }

                        BoughtVehicle.AddBlip();
                        BoughtVehicle.CurrentBlip.Sprite = (BlipSprite)523;

                        // The blip name joins a fixed label with the car's FriendlyName.
                        BoughtVehicle.CurrentBlip.Name = "Bought Vehicle : " + BoughtVehicle.FriendlyName;

                        // Creates the desired vehicle


                        //The code above must be done like this as if the vehicle is already set in a position it will not switch/displace
                        //Hence the code below will help fix that issue as the NEW vehicle will be set to the same place as the OLD vehicle

                        BoughtVehicle.Position = new Vector3(-797.99f, -247.234f, 36.35f);
                        BoughtVehicle.Heading = 29f;

                        //The code above can sometimes not work correctly so i have to show it could work a specific amount of times until ONLY then will the code stop

                        int retries = 0;
                        // If the car does not exist, up to ten fresh spawns are tried, each with
                        // its own blip and name. When the first spawn exists, the loop body never
                        // runs.
                        while (!BoughtVehicle.Exists() && retries < 10)
                        {

                            retries++;

                            BoughtVehicle = World.CreateVehicle(RequestModel(SpawnName), new Vector3(-797.99f, -247.234f, 36.35f), 29f);
                            BoughtVehicle.AddBlip();
                            BoughtVehicle.CurrentBlip.Sprite = (BlipSprite)523;

                            BoughtVehicle.CurrentBlip.Name = "Bought Vehicle : " + BoughtVehicle.FriendlyName;
                        }

                        // MAIN Character : Franklin
                        if (Game.Player.Character.Model == (Model)(PedHash.Franklin))
                        {
                            // Blip colour depends on the player model. The four locals are passed
                            // by address to the raw call with index 143, so it may overwrite them
                            // before they are packed; the unsafe modifier on the method is what
                            // allows the & pointers. Packing puts red in the top byte and a fixed
                            // 255 in the low byte, so 101, 180, 212 gives 0x65B4D4FF.
                            int iRed = 101;
                            int iGreen = 180;
                            int iBlue = 212;
                            int iAlpha = 255;
                            Function.Call((Hash)0x7C9C91AB74A0360F, 143, &iRed, &iGreen, &iBlue, &iAlpha);
                            Function.Call(Hash.SET_BLIP_COLOUR, BoughtVehicle.CurrentBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                        }
                        // MAIN Character : Trevor
                        if (Game.Player.Character.Model == (Model)(PedHash.Trevor))
                        {

                            // With red at 255, the shift sets the sign bit, so under the default
                            // unchecked arithmetic the packed int is negative but holds the bits
                            // 0xFFA357FF for 255, 163, 87.
                            int iRed = 255;
                            int iGreen = 163;
                            int iBlue = 87;
                            int iAlpha = 255;
                            Function.Call((Hash)0x7C9C91AB74A0360F, 145, &iRed, &iGreen, &iBlue, &iAlpha);
                            Function.Call(Hash.SET_BLIP_COLOUR, BoughtVehicle.CurrentBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                        }
                        // MAIN Character : Michael
                        if (Game.Player.Character.Model == (Model)(PedHash.Michael))
                        {
                            // Michael's starting values pack to 0xABEDABFF. A player model other
                            // than these three leaves the blip at its default colour.
                            int iRed = 171;
                            int iGreen = 237;
                            int iBlue = 171;
                            int iAlpha = 255;
                            Function.Call((Hash)0x7C9C91AB74A0360F, 144, &iRed, &iGreen, &iBlue, &iAlpha);
                            Function.Call(Hash.SET_BLIP_COLOUR, BoughtVehicle.CurrentBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                        }


                        // Starting the banner takes both steps: the flag, and Passed_Index set to
                        // 0, which OnTick needs to be other than -1 before it calls the helper.
                        ShowscaleformMessage = true;

                        HKHModHelperNew.Class1.Passed_Index = 0;

                        scaleformTitle = "Vehicle Bought";
                        // The price uses the same "N" format as the menu item, so the banner
                        // matches the price tag.
                        scaleformDescription = BoughtVehicle.FriendlyName + " bought for ~g~$" + FPrice.ToString("N");

                        if (PreviewVehicle != null)
                        {
                            // The preview car is deleted only after the copy above has been made
                            // from it.
                            PreviewVehicle.Delete();
                        }

                        PreviewingVehicles = false;

                        // DisplayVehicle2 is shown again, frozen off and solid, because the
                        // preview no longer occupies its spot.
                        DisplayVehicle2.IsVisible = true;
                        DisplayVehicle2.FreezePosition = false;
                        DisplayVehicle2.HasCollision = true;


                        // The player is put back at the showroom marker after the purchase.
                        Game.Player.Character.Position = LuxuryAutosMarker;
                    }
                }
                else
                {
                    // When money is short, nothing changes apart from this notice.
                    UI.Notify("You do not have enough money to purchase this vehicle!");
                }
            };
            // This occurs when the menu item is selected

        }

        // Creates a lemon ui banner
        public void SetBanner(NativeMenu menu)
        {
            // A menu given the banner keeps the instance RectangleGUI held at that moment. If
            // CreateBanner later replaced the field, menus bannered earlier would keep the old
            // rectangle.
            menu.Banner = RectangleGUI;
        }

        // Used to create the banner
        public void CreateBanner()
        {
            // Zero width with a height of 108; the colour set next is opaque black, alpha 255 and
            // RGB 0, 0, 0.
            RectangleGUI = new ScaledRectangle(new PointF(0, 0), new Size(0, 108)); // This creates the Scaleform
            RectangleGUI.Color = Color.FromArgb(255, 0, 0, 0); // This gives the Scaleform a colour
        }
        /// <summary>
        /// Builds the request and remove submenus under RemoveOrAddVehicleMenu and fills the
        /// showroom catalogue from ListPath. It needs RemoveLemonUIObjectPool and
        /// RemoveOrAddVehicleMenu to exist, which is why OnTick creates them just before calling
        /// it, and it fills PossibleDisplayVehicles, which the display cars read right afterwards.
        /// </summary>
        private void SetupRemoveOrAddVehicleMenu() // This is the submenu used to spawn a car
        {
            // Used to import the ListOfVehicles

            List<object> m_List2 = new List<object>();

            VehicleHash[] values = (VehicleHash[])System.Enum.GetValues(typeof(VehicleHash));

            for (int i = 0; i < values.Length; i++)
            {
                m_List2.Add(values[i]);
            }


            // Used to import the ListOfColours

            List<object> ColourList = new List<object>();

            VehicleColor[] colours = (VehicleColor[])System.Enum.GetValues(typeof(VehicleColor));

            for (int i = 0; i < colours.Length; i++)
            {
                ColourList.Add(colours[i]);
            }





            //List used to confirm we are using the right string
            List<object> m_List3 = new List<object>()
            {
                "NULL",
                "NULL",
                "NULL",
                "NULL",
                "NULL",
                "NULL"
            };

            //Slots List

            List<object> SlotList = new List<object>()
            {
                "Slot1",
                "Slot2",
                "Slot3",
                "Slot4",
                "Slot5",
                "Slot6",
                "Slot7",
                "Slot8",
                "Slot9",
                "Slot10"
            };





            // This is the Spawn a Vehicle option
            NativeMenu RequestVeh = new NativeMenu("", "Request A New vehicle in Slot");
            // Each submenu is added to the pool so Process draws it, attached to its parent so it
            // can be opened from there, and listed in GLemonUIMenusNativeMenus so it gets the
            // banner and the offset resets.
            RemoveLemonUIObjectPool.Add(RequestVeh);
            RemoveOrAddVehicleMenu.AddSubMenu(RequestVeh);
            GLemonUIMenusNativeMenus.Add(RequestVeh);

            NativeMenu RemoveVeh = new NativeMenu("", "Remove A vehicle in Slot"); // This is the Remove a Vehicle Option
            RemoveLemonUIObjectPool.Add(RemoveVeh);
            RemoveOrAddVehicleMenu.AddSubMenu(RemoveVeh);
            GLemonUIMenusNativeMenus.Add(RemoveVeh);

            // Ten remove items, one per slot; each is wired below to its own RemoveSlotN handler.
            NativeItem RemoveSlot1Item = new NativeItem("Remove Slot 1 ");
            RemoveVeh.Add(RemoveSlot1Item);
            NativeItem RemoveSlot2Item = new NativeItem("Remove Slot 2 ");
            RemoveVeh.Add(RemoveSlot2Item);
            NativeItem RemoveSlot3Item = new NativeItem("Remove Slot 3 ");
            RemoveVeh.Add(RemoveSlot3Item);
            NativeItem RemoveSlot4Item = new NativeItem("Remove Slot 4 ");
            RemoveVeh.Add(RemoveSlot4Item);
            NativeItem RemoveSlot5Item = new NativeItem("Remove Slot 5 ");
            RemoveVeh.Add(RemoveSlot5Item);
            NativeItem RemoveSlot6Item = new NativeItem("Remove Slot 6 ");
            RemoveVeh.Add(RemoveSlot6Item);
            NativeItem RemoveSlot7Item = new NativeItem("Remove Slot 7 ");
            RemoveVeh.Add(RemoveSlot7Item);
            NativeItem RemoveSlot8Item = new NativeItem("Remove Slot 8 ");
            RemoveVeh.Add(RemoveSlot8Item);
            NativeItem RemoveSlot9Item = new NativeItem("Remove Slot 9 ");
            RemoveVeh.Add(RemoveSlot9Item);
            NativeItem RemoveSlot10Item = new NativeItem("Remove Slot 10 ");
            RemoveVeh.Add(RemoveSlot10Item);

            //Vehicle remove selection detection

            RemoveSlot1Item.Activated += RemoveSlot1;

            RemoveSlot2Item.Activated += RemoveSlot2;

            RemoveSlot3Item.Activated += RemoveSlot3;

            RemoveSlot4Item.Activated += RemoveSlot4;

            RemoveSlot5Item.Activated += RemoveSlot5;

            RemoveSlot6Item.Activated += RemoveSlot6;

            RemoveSlot7Item.Activated += RemoveSlot7;

            RemoveSlot8Item.Activated += RemoveSlot8;

            RemoveSlot9Item.Activated += RemoveSlot9;

            RemoveSlot10Item.Activated += RemoveSlot10;

            // File.ReadAllLines throws when the file at ListPath does not exist, and nothing in
            // this method catches it. The lines are stored as objects and cast back to string by
            // the foreach below.
            List<object> NewList = new List<object>();

            // MAKE SURE YOU OPEN THE FILE FIRST VIA THIS CODE LOLHOLD ON!
            string[] readText = File.ReadAllLines(ListPath);

            // BELOW THis CODE Imports the list from alllvehicles.ini to combat loaded vehicles issues


            foreach (string strr in readText)
            {
                // Adding list...

                NewList.Add(strr);
            }



            //Adds the vehicle catagories
            Catag = new NativeMenu("", "Vehicle Catagories"); // THIS IS THE MAIN MENU OF THE VEHICLES PLEASE NOTE
            // The category list hangs under the request submenu, and the showroom marker also
            // opens it directly.
            RemoveLemonUIObjectPool.Add(Catag);
            RequestVeh.AddSubMenu(Catag);
            GLemonUIMenusNativeMenus.Add(Catag);

            // Creates the catagorys in the list

            LandVehicles[] values2 = (LandVehicles[])Enum.GetValues(typeof(LandVehicles));


            // The outer loop covers the fifteen categories and the inner loop every list line, so
            // each line is split and classified fifteen times in all. A line still lands in at
            // most one category, because its class number equals at most one enum value.
            foreach (LandVehicles i in values2) // Creates the submenu for each catagory
            {

                // The category title is the enum name in green, such as "~g~Sports_Classics".
                NativeMenu CatagSelect = new NativeMenu("", "~g~" + i.ToString());
                RemoveLemonUIObjectPool.Add(CatagSelect);
                Catag.AddSubMenu(CatagSelect);
                GLemonUIMenusNativeMenus.Add(CatagSelect);

                // Each category gets a new slot picker, passed to every item in it, so each item
                // reads its own category's picker; the field keeps only the last one made.
                SelectedSlot = new NativeListItem<object>("Selected Slot : ", SlotList.ToArray());
                CatagSelect.Add(SelectedSlot);

                foreach (string text_line in NewList) // This foreach will go into the menus above and add in the vehicles to the submenus
                {

                    // The lines of codes above only creates vehicle catagories but the codes below create the actual vehicles from the above list

                    string[] delimiter = { " = ", "," };

                    // This code above splits the data string allvehicles

                    string[] split_TextLine = text_line.Split(delimiter, System.StringSplitOptions.RemoveEmptyEntries);

                    // Each line is split on " = " and ",", dropping empty parts, so "name =
                    // 1000,Label" gives ["name", "1000", "Label"]. Lines with fewer than three
                    // parts, such as blank lines or a bracketed section header, are skipped.
                    if (split_TextLine.Length > 2)
                    {

                        for (int i2 = 0; i2 < split_TextLine.Length; i2++)
                        {


                            // The loop sets the same three fields on every pass, so the result is
                            // parts 0, 1 and 2 whatever the length; any further parts are ignored.
                            Price = split_TextLine[1];
                            Model = split_TextLine[2];
                            CurrentSpawnName = split_TextLine[0];
                        }

                        // GET_HASH_KEY turns the spawn name into a model hash, and the raw call's
                        // int result is cast to VehicleClass and compared below with the
                        // category's enum number.
                        VehicleClass veh_Class = (VehicleClass)Function.Call<int>((Hash)0xDEDF1C8BD47C2200, Function.Call<int>(Hash.GET_HASH_KEY, CurrentSpawnName));
                        // The code above is used to find out what catagory the vehicle is

                        if ((int)veh_Class == (int)i) // This code compares the c# class with the user custom class so i can use it's name
                        {

                            //The code below adds the vehicles to the buyable lists and adds a price tag
                            BuyVehicleFromCatagory((VehicleClass)i, CatagSelect, CurrentSpawnName, Model, Price, SelectedSlot, SlotList);

                        }

                    }
                }
            }
        }


        // Used to Setup the Garage


        private void SetupGarage()
        {
            // Builds the slot list reached from SaveAVehicle. Choosing a slot while driving runs
            // SaveVehicleAdv for that slot's file. This submenu lives in modLemonUIObjectPool, not
            // in the pool that holds SaveAVehicle.
            NativeMenu SaveVeh = new NativeMenu("", "Save Current Vehicle");
            modLemonUIObjectPool.Add(SaveVeh);
            SaveAVehicle.AddSubMenu(SaveVeh);
            GLemonUIMenusNativeMenus.Add(SaveVeh);

            NativeItem SaveSlot1Item = new NativeItem("Slot 1");
            SaveVeh.Add(SaveSlot1Item);

            NativeItem SaveSlot2Item = new NativeItem("Slot 2");
            SaveVeh.Add(SaveSlot2Item);

            NativeItem SaveSlot3Item = new NativeItem("Slot 3");
            SaveVeh.Add(SaveSlot3Item);

            NativeItem SaveSlot4Item = new NativeItem("Slot 4");
            SaveVeh.Add(SaveSlot4Item);

            NativeItem SaveSlot5Item = new NativeItem("Slot 5");
            SaveVeh.Add(SaveSlot5Item);

            NativeItem SaveSlot6Item = new NativeItem("Slot 6");
            SaveVeh.Add(SaveSlot6Item);

            NativeItem SaveSlot7Item = new NativeItem("Slot 7");
            SaveVeh.Add(SaveSlot7Item);

            NativeItem SaveSlot8Item = new NativeItem("Slot 8");
            SaveVeh.Add(SaveSlot8Item);

            NativeItem SaveSlot9Item = new NativeItem("Slot 9");
            SaveVeh.Add(SaveSlot9Item);

            NativeItem SaveSlot10Item = new NativeItem("Slot 10");
            SaveVeh.Add(SaveSlot10Item);

            SaveSlot1Item.Activated += (sender, item) =>
            {
                // On foot the item does nothing. A NullReferenceException from the save scene
                // becomes an on-screen notice; other exception types are not caught here.
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot1.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            // Slots 2 to 10 repeat the slot 1 handler with their own file.
            SaveSlot2Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot2.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot3Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot3.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot4Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot4.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot5Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot5.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot6Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot6.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot7Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot7.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot8Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot8.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot9Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot9.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };

            SaveSlot10Item.Activated += (sender, item) =>
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    try
                    {
                        SaveVehicleAdv(path + "//Garage//Slot10.ini");
                    }
                    catch (NullReferenceException e)
                    {
                        GTA.UI.Notify("~r~ DrugtraffickingV2/PersonalStorage/Garage : Somthing went wrong while loading these vehicles, please retry, if it persists check the vehicle ini files for invald vehiclenames or contact the mod author~w~");
                    }
                }
            };
        }


        //Starting from the end the code below is used the exit the personal storage with a vehicle

        public void ExitWithVehicle(Vehicle NewVehicle)
        {
            // Fades out, moves the player to FootEnterance and clears the parked cars, then fades
            // in and places the given car at the same point, facing away from Enterheading, with
            // the player driving. The caller must null the car's slot field first, or
            // DeleteVehicles here deletes the car being taken out.
            Game.FadeScreenOut(600); // Fade out the screen
            Script.Wait(600);
            Game.Player.Character.Position = FootEnterance; // Sets the Player back to the front gate
            DeleteVehicles(); // Deletes all the previously spawnlings
            Script.Wait(600);
            Game.FadeScreenIn(1200); // Fades back in the screen
            inPersonalStorage = false; // Exits the garage so vehicles can change
            NewVehicle.Position = FootEnterance; // Sets the vehicles position to equal the start (exit)
            // 22.78 - 180 gives -157.22, the reverse of the entry heading.
            NewVehicle.Heading = Enterheading - 180;
            Game.Player.Character.SetIntoVehicle(NewVehicle, VehicleSeat.Driver); // Sets player into the exit vehicle

            // Parked slot cars are undriveable; this makes the one taken out usable again.
            NewVehicle.IsDriveable = true;
            NewVehicle.FreezePosition = false;

        }

        /// <summary>
        /// Plays a short camera scene with the player's current car, writes it to the given slot
        /// file, respawns every slot car inside the garage with the player seated in the saved
        /// slot's car, and marks the player as inside. It needs a current vehicle; without one, the
        /// first dereference throws NullReferenceException, which the menu handlers catch. It
        /// blocks the script for several seconds through Script.Wait.
        /// </summary>
        public unsafe void SaveVehicleAdv(string Slot)
        {

            PlayingPanCameraScene = true; // This is used to cancel out main player functions so the player character will not interfere with the script

            Game.Player.CanControlCharacter = false; // Player cannot controll player (who is inside vehicle) as FPS might drop during the saving

            // The car's height from before the teleport is kept and used for every step of the
            // drive below.
            float startZ = Game.Player.Character.CurrentVehicle.Position.Z;

            Game.Player.Character.CurrentVehicle.Position = GarageEnterance; // Teleports to the garage

            Game.Player.Character.CurrentVehicle.Heading = Enterheading; // Sets the heading

            // The camera sits 10 m above and 1 m ahead of the car, measured after the car is
            // placed at GarageEnterance with Enterheading; its rotation uses the car's heading as
            // yaw.
            Vector3 cameraPosition = Game.Player.Character.CurrentVehicle.GetOffsetInWorldCoords(new Vector3(0, 1, 10)); // Gets the character current POSITION


            Vector3 cameraRotation = new Vector3(90, 0, Game.Player.Character.CurrentVehicle.Heading); // Set Heading to current vehicle

            // The car is then moved 3 m back, made non-colliding and frozen, so only the scripted
            // steps below move it.
            Game.Player.Character.CurrentVehicle.Position = Game.Player.Character.CurrentVehicle.GetOffsetInWorldCoords(new Vector3(0, -3, 0)); // Gets the character current POSITION
            Game.Player.Character.CurrentVehicle.HasCollision = false;
            Game.Player.Character.CurrentVehicle.FreezePosition = true;

            float fieldOfView = GameplayCamera.FieldOfView; // Gets the Cameras Fields of View

            // A camera left over from a preview is released first, so only one scripted camera
            // exists at a time.
            if (MainCam != null)
            {
                World.RenderingCamera = MainCam;
                Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                MainCam.IsActive = false;
                MainCam.Destroy();
            }

            MainCam = World.CreateCamera(cameraPosition, cameraRotation, fieldOfView);
            MainCam.PointAt(Game.Player.Character.Position);
            MainCam.IsActive = true;
            MainCam.FarClip = 2000f;
            World.RenderingCamera = MainCam; // Make the gameplay camera the main

            Function.Call((Hash)0x07E5B515DB0636FC, 1, 0, 3000, 1, 0); //Transition from gameplay to mainCam

            // 200 steps of 0.05 m move the car 10 m forward, with one Script.Wait(1) per step so
            // each step is rendered. The height is pinned to startZ, and collision and freezing
            // are reapplied on every step.
            for (int g = 0; g < 200; g++)
            {
                Script.Wait(1);
                Vector3 off = Game.Player.Character.CurrentVehicle.GetOffsetInWorldCoords(new Vector3(0, 0.05f, 0));
                Game.Player.Character.CurrentVehicle.Position = new Vector3(off.X, off.Y, startZ);
                Game.Player.Character.CurrentVehicle.HasCollision = false;
                Game.Player.Character.CurrentVehicle.FreezePosition = true;
            }

            // After the drive comes a 0.5 s pause, a 1.2 s fade out, then 3 s behind the faded
            // screen before the camera is released.
            Script.Wait(500);

            // End Chasing Vehicle

            Game.FadeScreenOut(1200); //Fade out the screen


            Script.Wait(3000);

            //Camera Reset

            if (MainCam != null)
            {
                World.RenderingCamera = MainCam;
                Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                MainCam.IsActive = false;
                MainCam.Destroy();
            }

            Function.Call((Hash)0x10D373323E5B9C0D);
            Function.Call((Hash)0x0F07E7745A236711);
            Function.Call((Hash)0x3C8938D7D872211E);

            Function.Call((Hash)0x2C933ABF17A1DF41, "default");
            if (Function.Call<int>((Hash)0xFDF3D97C674AFB66) != -1)
            {
                Function.Call((Hash)0x0F07E7745A236711);
            }



            PlayingPanCameraScene = false;

            // Control returns before the save while the screen is still faded out.
            Game.Player.CanControlCharacter = true;

            string vehName = Game.Player.Character.CurrentVehicle.DisplayName;


            // The slot file is loaded and Save runs while the driven car is still the player's
            // current vehicle.
            SaveCarHelper.LoadIniFile(Slot);
            SaveCarHelper.Save();

            //You Can Stop here if you want or have these features on a certain mod or vehicle
            UI.Notify("Vehicle has been Saved into Personal Storage");

            // LoadVehicles deletes and respawns all ten slots from their files, including the one
            // just written, so the saved car appears at its slot spot.
            LoadVehicles(); // Loads the vehilces into the alloted positions

            // This part of the code is used to put the player into the created vehicle after the saving process
            if (Slot.Contains("Slot1."))
            {
                // The slot 1 test includes the dot because "Slot10.ini" also contains "Slot1".
                // With the dot, a save to slot 10 does not first seat the player in Vehicle1. The
                // other tests need no dot, since "Slot2" to "Slot9" never occur inside "Slot10".
                Game.Player.Character.SetIntoVehicle(Vehicle1, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot2"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle2, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot3"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle3, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot4"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle4, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot5"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle5, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot6"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle6, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot7"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle7, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot8"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle8, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot9"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle9, VehicleSeat.Driver);
            }

            if (Slot.Contains("Slot10"))
            {
                Game.Player.Character.SetIntoVehicle(Vehicle10, VehicleSeat.Driver);
            }


            // Since we dont want the NPC to go anywhere we will enter them into the personal storage instead
            EnterPersonalStorage();

            // Both garage menus are closed, and the slot list the save was started from, because
            // the save was started from SaveAVehicle outside the garage.
            SaveAVehicle.Visible = false;
            RemoveOrAddVehicleMenu.Visible = false;
            modLemonUIObjectPool.HideAll();

            // The fade-in comes only after the menus are closed and the player is marked inside,
            // followed by a 1 s pause before the exit task.
            Script.Wait(600);
            Game.FadeScreenIn(1200);

            Script.Wait(1000);

            Game.Player.Character.Task.LeaveVehicle(); // Create a false task so Franklin will exit the vehicle
        }

        public void EnterPersonalStorage()
        {
            // Sets the flag and removes the dealer peds; the caller moves the player and spawns
            // the slot cars.
            inPersonalStorage = true;

            if (PersonalStorageBulkDealer != null) // This bit of code is pointless atm
            {
                PersonalStorageBulkDealer.Delete();
            }

            if (PersonalStorageDealer != null) // This bit of code is pointless atm
            {
                PersonalStorageDealer.Delete();
            }
        }
        /// <summary>
        /// Reassigned for each category in SetupRemoveOrAddVehicleMenu. OnTick enables it inside
        /// the garage and disables it outside.
        /// </summary>
        private NativeListItem<Object> SelectedSlot;



        /// <summary>
        /// Runs on every script tick; Interval is set to 1 near any marker. Order: map parts, blip
        /// colour and visibility, the purchase banner, the delivered car's blip, one-time setup,
        /// then the display cars, showroom, preview, menu processing and garage markers, and
        /// finally the slot-car keys while inside.
        /// </summary>
        public unsafe void OnTick(object sender, EventArgs e)
        {

            // Each of the four named map parts is checked with one raw call and, when that check
            // returns false, passed to a second raw call; the same pair is used for all four.
            if (!Function.Call<bool>((Hash)0x88A741E44A2B3495, "hei_showroom_open"))
            {
                Function.Call((Hash)0x41B4893843BBDB74, "hei_showroom_open");
            }

            if (!Function.Call<bool>((Hash)0x88A741E44A2B3495, "hei_showroom_open_props"))
            {
                Function.Call((Hash)0x41B4893843BBDB74, "hei_showroom_open_props");
            }

            if (!Function.Call<bool>((Hash)0x88A741E44A2B3495, "vw_int_placement_vw_interior_2_dlc_casino_garage_milo_"))
            {
                Function.Call((Hash)0x41B4893843BBDB74, "vw_int_placement_vw_interior_2_dlc_casino_garage_milo_");
            }

            if (!Function.Call<bool>((Hash)0x88A741E44A2B3495, "vw_int_placement_vw_interior_4_dlc_casino_carpark_milo_"))
            {
                Function.Call((Hash)0x41B4893843BBDB74, "vw_int_placement_vw_interior_4_dlc_casino_carpark_milo_");
            }

            if (VIPParkingBlip != null)
            {
                // Same colour packing as in the purchase path, applied to the VIP blip on every
                // tick, so the colour follows the current player model.
                if (Game.Player.Character.Model == (Model)(PedHash.Franklin))
                {
                    int iRed = 101;
                    int iGreen = 180;
                    int iBlue = 212;
                    int iAlpha = 255;
                    Function.Call((Hash)0x7C9C91AB74A0360F, 143, &iRed, &iGreen, &iBlue, &iAlpha);
                    Function.Call(Hash.SET_BLIP_COLOUR, VIPParkingBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                }
                // MAIN Character : Trevor
                if (Game.Player.Character.Model == (Model)(PedHash.Trevor))
                {

                    int iRed = 255;
                    int iGreen = 163;
                    int iBlue = 87;
                    int iAlpha = 255;
                    Function.Call((Hash)0x7C9C91AB74A0360F, 145, &iRed, &iGreen, &iBlue, &iAlpha);
                    Function.Call(Hash.SET_BLIP_COLOUR, VIPParkingBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                }
                // MAIN Character : Michael
                if (Game.Player.Character.Model == (Model)(PedHash.Michael))
                {
                    int iRed = 171;
                    int iGreen = 237;
                    int iBlue = 171;
                    int iAlpha = 255;
                    Function.Call((Hash)0x7C9C91AB74A0360F, 144, &iRed, &iGreen, &iBlue, &iAlpha);
                    Function.Call(Hash.SET_BLIP_COLOUR, VIPParkingBlip.Handle, (iRed << 24) + (iGreen << 16) + (iBlue << 8) + 255);
                }
            }
            // This code as above is used to set the blip to the correct colours depending on the character
            // The current player model is seen by game


            if (VIPParkingBlip != null) // This will make the blip dissapear further away from the garage entrance
            {
                // Beyond 100 m from GarageEnterance the blip is kept but fully transparent.
                if (World.GetDistance(Game.Player.Character.Position, GarageEnterance) < 100)
                {
                    VIPParkingBlip.Alpha = 255;
                }
                else
                {
                    VIPParkingBlip.Alpha = 0;
                }
            }

            if (ShowscaleformMessage) // Turning this off once shown stops the scaleform from continuously spamming the message
            {
                // The helper draws the banner while Class1.Passed_Index is not -1. Once the
                // running flag is set and the index reads -1 again, both flags are cleared, so the
                // banner is not started a second time.
                if (HKHModHelperNew.Class1.Passed_Index != -1)
                {
                    scaleformMessageRunning = true;
                    HKHModHelperNew.Class1.scaleformmsg(HKHModHelperNew.Class1.ScaleformSound.DisplaySoundOnOpen, scaleformTitle, scaleformDescription, HKHModHelperNew.Class1.ScaleformColour.Normal);
                }

                if (scaleformMessageRunning == true)
                {
                    if (HKHModHelperNew.Class1.Passed_Index == -1)
                    {
                        ShowscaleformMessage = false;
                        scaleformMessageRunning = false;
                    }
                }
            }



            // THis code is used to make sure BoughtVehicle's blip disapears after it reaches the player thus cleaning up the map screen
            // (it can help avoid confusion when you have like 5 bought vehicles lying around)

            if (BoughtVehicle != null)
            {

                // Within 10 m, the blip is made invisible and the car released to the game; the
                // check keeps running on every tick while BoughtVehicle is set.
                if (World.GetDistance(Game.Player.Character.Position, BoughtVehicle.Position) < 10)
                {
                    BoughtVehicle.CurrentBlip.Alpha = 0;
                    BoughtVehicle.MarkAsNoLongerNeeded();
                }
            }
            if (FirstTickSetupDone == false)
            {

                // The pool and menus are created in dependency order: the pool first, then
                // PersonalStorageMenu, RemoveOrAddVehicleMenu and SaveAVehicle, because
                // SetupRemoveOrAddVehicleMenu and SetupGarage attach submenus to the last two.
                RemoveLemonUIObjectPool = new ObjectPool();

                PersonalStorageMenu = new NativeMenu("", "Options");
                GLemonUIMenusNativeMenus.Add(PersonalStorageMenu);

                RemoveLemonUIObjectPool.Add(PersonalStorageMenu);
                RemoveOrAddVehicleMenu = new NativeMenu("", "Remove/Add Vehicle");
                RemoveLemonUIObjectPool.Add(RemoveOrAddVehicleMenu);
                PersonalStorageMenu.AddSubMenu(RemoveOrAddVehicleMenu);
                GLemonUIMenusNativeMenus.Add(RemoveOrAddVehicleMenu);

                // SaveAVehicle is added to the pool, the storage menu and the menu list here. It
                // is reached through the save marker outside the garage.
                SaveAVehicle = new NativeMenu("", "Remove/Add Vehicle");
                RemoveLemonUIObjectPool.Add(SaveAVehicle);
                PersonalStorageMenu.AddSubMenu(SaveAVehicle);
                GLemonUIMenusNativeMenus.Add(SaveAVehicle);

                SetupRemoveOrAddVehicleMenu();
                SetupGarage();



                // Banners are applied once all menus exist. Setup ran before these menus were
                // made; the black banner it created is reused here.
                for (int i = 0; i < GLemonUIMenusNativeMenus.Count; i++)
                {
                    // Every menu built so far, including those from both setup methods, now gets
                    // the shared banner.
                    NativeMenu gNM = GLemonUIMenusNativeMenus[i];
                    SetBanner(gNM);
                }



                // Marked done here; the blip and display-car creation below still belongs to this
                // same first tick.
                FirstTickSetupDone = true;



                // Old blips are removed before new ones are made; on the first tick both fields
                // are null, so nothing is removed.
                if (VIPParkingBlip != null)
                {
                    VIPParkingBlip.Remove();
                }

                VIPParkingBlip = World.CreateBlip(GarageEnterance);
                VIPParkingBlip.Sprite = (BlipSprite)830;
                VIPParkingBlip.Name = "VIP Parking";
                VIPParkingBlip.Scale = 1f;



                if (LuxuryAutoBlip != null)
                {
                    LuxuryAutoBlip.Remove();
                }

                LuxuryAutoBlip = World.CreateBlip(LuxuryAutosMarker);
                LuxuryAutoBlip.Sprite = (BlipSprite)77;
                LuxuryAutoBlip.Name = "Luxury Autos";
                LuxuryAutoBlip.Scale = 1f;


                // Any earlier display cars are deleted before two new ones are spawned.
                if (DisplayVehicle1 != null)
                {
                    DisplayVehicle1.Delete();
                }

                if (DisplayVehicle2 != null)
                {
                    DisplayVehicle2.Delete();
                }

                // R.Next(0, Count) picks an index in [0, Count). With an empty
                // PossibleDisplayVehicles, Next(0, 0) returns 0 and the indexer throws. The list
                // must be filled first, which SetupRemoveOrAddVehicleMenu above does.
                DisplayVehicle1 = World.CreateVehicle(RequestModel(PossibleDisplayVehicles[R.Next(0, PossibleDisplayVehicles.Count)]), new Vector3(-786.5f, -242.77f, 37.2f), 90.8f);
                DisplayVehicle2 = World.CreateVehicle(RequestModel(PossibleDisplayVehicles[R.Next(0, PossibleDisplayVehicles.Count)]), new Vector3(-790.66f, -236.03f, 37.2f), 132.8f);

                // The first rotation is due three minutes of game time from now.
                NextDisplayVehiclesChange = Game.GameTime + 3 * 60 * 1000;
            }

            if (FirstTickSetupDone == true)
            {
                // Rotation waits while previewing, so DisplayVehicle2 on the preview spot is not
                // replaced mid-browse. When the deadline passes, both cars are swapped and the
                // next deadline is set.
                if (DisplayVehicle1 != null && DisplayVehicle2 != null && Game.GameTime >= NextDisplayVehiclesChange && PreviewingVehicles == false)
                {
                    if (DisplayVehicle1 != null)
                    {
                        DisplayVehicle1.Delete();
                    }

                    if (DisplayVehicle2 != null)
                    {
                        DisplayVehicle2.Delete();
                    }

                    DisplayVehicle1 = World.CreateVehicle(RequestModel(PossibleDisplayVehicles[R.Next(0, PossibleDisplayVehicles.Count)]), new Vector3(-786.5f, -242.77f, 37.2f), 90.8f);
                    DisplayVehicle2 = World.CreateVehicle(RequestModel(PossibleDisplayVehicles[R.Next(0, PossibleDisplayVehicles.Count)]), new Vector3(-790.66f, -236.03f, 37.2f), 132.8f);

                    NextDisplayVehiclesChange = Game.GameTime + 3 * 60 * 1000;
                }

                // Within 100 m, the showroom marker is drawn and the tick interval set to 1 ms.
                if (World.GetDistance(Game.Player.Character.Position, LuxuryAutosMarker) < 100)
                {

                    World.DrawMarker(MarkerType.VerticalCylinder, LuxuryAutosMarker, Vector3.Zero, Vector3.Zero, new Vector3(0.65f, 0.65f, 0.65f), Color.White);

                    Interval = 1;
                }

                // Preview mode. The instructional-button scaleform is built and drawn on each tick
                // with one entry for the Dive control, two controls in group 2 are disabled
                // through raw calls, and the menus' own button bars are hidden.
                if (PreviewingVehicles)
                {

                    Scaleform instructionalButtons = new Scaleform(1);

                    instructionalButtons.Load("instructional_buttons");
                    instructionalButtons.CallFunction("CLEAR_ALL");
                    instructionalButtons.CallFunction("TOGGLE_MOUSE_BUTTONS", 0);
                    instructionalButtons.CallFunction("CREATE_CONTAINER");
                    instructionalButtons.CallFunction("SET_DATA_SLOT",
                    0,
                    Function.Call<string>((Hash)0x0499D7B09FC9B407, 2, (int)Control.Dive, 0),
                    "Switch Between Buy/Modify");
                    instructionalButtons.CallFunction("DRAW_INSTRUCTIONAL_BUTTONS", -1);

                    instructionalButtons.Render2D();

                    Function.Call((Hash)0xFE99B66D079CF6BC, 2, 27, true);
                    Function.Call((Hash)0xFE99B66D079CF6BC, 2, 19, true);
                    Function.Call((Hash)0x6D3465A73092F0E6);

                    foreach (NativeMenu f in GLemonUIMenusNativeMenus)
                    {
                        f.Buttons.Visible = false;
                    }

                    // Dive switches between the buy menus (MenuOpenType 0) and the helper's modify
                    // menu (1). It also starts the five-second PreviewOnHold, so highlight events
                    // while returning to the buy menu do not respawn the preview car.
                    if (Game.IsControlJustPressed(2, Control.Dive))
                    {

                        PreviewOnHold = true;
                        PreviewHoldOffDelay = Game.GameTime + 5000;

                        if (MenuOpenType == 0)
                        {
                            // Switching to modify needs the player in a car, normally the preview
                            // car; otherwise MenuOpenType stays 0 and a notice is shown.
                            if (Game.Player.Character.CurrentVehicle != null)
                            {
                                MenuOpenType = 1;
                            }
                            else
                            {
                                UI.Notify("Cannot switch to Modify Menu, Player is not in a Vehicle!");

                            }
                        }
                        else if (MenuOpenType == 1)
                        {
                            // Returning to buy reopens the last highlighted menu at its item, or
                            // the category list when nothing has been highlighted yet.
                            if (LastKnownMenu != null)
                            {
                                LastKnownMenu.Visible = true;
                                LastKnownMenu.SelectedIndex = LastSelectedItem;
                            }
                            else
                            {
                                Catag.Visible = true;
                            }

                            MenuOpenType = 0;
                        }


                        // For one second after the switch, the all-closed checks below are
                        // skipped, because the HideAll calls briefly leave no menu visible.
                        SwitchingMenuType = true;
                        SwitchMenuOffDelay = Game.GameTime + 1000;



                        // With MenuOpenType 1, the showroom pool is hidden and the helper's open
                        // flag set; with 0, the helper's pool is hidden and its flag cleared.
                        if (MenuOpenType == 1)
                        {
                            RemoveLemonUIObjectPool.HideAll();
                            HKHModHelperNew.SpecializationMenu.OpenMenu = true;

                        }
                        if (MenuOpenType == 0)
                        {
                            HKHModHelperNew.SpecializationMenu.modLemonUIObjectPool.HideAll();
                            HKHModHelperNew.SpecializationMenu.OpenMenu = false;
                        }
                    }

                    // Both deadlines are compared with GameTime on every preview tick; they expire
                    // 1 s and 5 s after the Dive press.
                    if (Game.GameTime >= SwitchMenuOffDelay)
                    {
                        SwitchingMenuType = false;
                    }

                    if (Game.GameTime >= PreviewHoldOffDelay)
                    {
                        PreviewOnHold = false;
                    }

                    // If the player leaves the car while in modify mode, the mode falls back to
                    // buy.
                    if (MenuOpenType == 1)
                    {
                        if (Game.Player.Character.CurrentVehicle == null)
                        {
                            MenuOpenType = 0;
                        }
                    }

                    // With no menu visible in either pool and no switch in progress, menu offsets
                    // are reset and the two garage menus get their controls back. The next block
                    // has the same condition and ends the preview on the same tick.
                    if (!RemoveLemonUIObjectPool.AreAnyVisible
                        && !HKHModHelperNew.SpecializationMenu.modLemonUIObjectPool.AreAnyVisible
                        && SwitchingMenuType == false)
                    {
                        foreach (NativeMenu f in GLemonUIMenusNativeMenus)
                        {
                            f.Offset = new PointF(0f, 0f);
                        }

                        RemoveOrAddVehicleMenu.DisableControls = false;
                        SaveAVehicle.DisableControls = false;

                        MenuOpenType = 0;
                    }

                    if (!RemoveLemonUIObjectPool.AreAnyVisible
                        && !HKHModHelperNew.SpecializationMenu.modLemonUIObjectPool.AreAnyVisible
                        && SwitchingMenuType == false)
                    {

                        // Ends browsing: offsets reset, the player put back at the marker,
                        // DisplayVehicle2 shown again, the camera released, the player made
                        // visible, and the preview flag cleared.
                        foreach (NativeMenu f in GLemonUIMenusNativeMenus)
                        {
                            f.Offset = new PointF(0f, 0f);
                        }

                        MenuOpenType = 0;

                        Game.Player.Character.Position = LuxuryAutosMarker;

                        DisplayVehicle2.IsVisible = true;
                        DisplayVehicle2.FreezePosition = false;
                        DisplayVehicle2.HasCollision = true;

                        //Camera Reset
                        if (MainCam != null)
                        {
                            Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                            MainCam.IsActive = false;
                            MainCam.Destroy();
                        }

                        Game.Player.Character.Alpha = 255;

                        PreviewingVehicles = false;
                    }
                }



                // Within 2 m of the showroom marker, the context key starts browsing unless a menu
                // switch is in progress.
                if (World.GetDistance(Game.Player.Character.Position, LuxuryAutosMarker) < 2)
                {
                    DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Purchase a Vehicle", 1);

                    if (Game.IsControlJustPressed(2, Control.Context))
                    {
                        if (SwitchingMenuType == false)
                        {
                            foreach (NativeMenu f in GLemonUIMenusNativeMenus)
                            {
                                f.Offset = new PointF(0f, 0f);
                            }

                            MenuOpenType = 0;
                            PreviewingVehicles = true;
                            // Toggles the category menu. Pressing again while it is open closes
                            // it, and the all-closed check above then ends the preview on the next
                            // tick.
                            Catag.Visible = !Catag.Visible;

                            if (DisplayVehicle2 != null)
                            {
                                // DisplayVehicle2 stands where the preview car spawns, so it is
                                // hidden, frozen and made non-colliding while browsing.
                                DisplayVehicle2.IsVisible = false;
                                DisplayVehicle2.FreezePosition = true;
                                DisplayVehicle2.HasCollision = false;
                            }

                            //Camera Reset
                            if (MainCam != null)
                            {
                                Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                                MainCam.IsActive = false;
                                MainCam.Destroy();
                            }

                            // Fixed showroom camera, first aimed at the player and then at the
                            // preview spot; it uses the same raw transition call as the save
                            // scene.
                            MainCam = World.CreateCamera(new Vector3(-795.51f, -234.3f, 38.33f), new Vector3(0, 0, -120), 90f);
                            MainCam.PointAt(Game.Player.Character.Position);
                            MainCam.IsActive = true;
                            MainCam.FarClip = 2000f;
                            World.RenderingCamera = MainCam; // Make the gameplay camera the main

                            Function.Call((Hash)0x07E5B515DB0636FC, 1, 0, 3000, 1, 0); //Transition from gameplay to mainCam

                            MainCam.PointAt(new Vector3(-790.66f, -236.03f, 37.2f));
                        }
                    }


                    // While near the marker with no menu visible in either pool, the add/remove
                    // menu is also forced closed.
                    if (!RemoveLemonUIObjectPool.AreAnyVisible
                        && !HKHModHelperNew.SpecializationMenu.modLemonUIObjectPool.AreAnyVisible)
                    {
                        RemoveOrAddVehicleMenu.Visible = false; // Allows the player to re-enter the garage and the menu will still be hidden
                    }
                }

                // Both pools are processed on every tick so LemonUI draws the menus and fires item
                // events; the buy and save callbacks run from inside these calls.
                modLemonUIObjectPool.Process();
                RemoveLemonUIObjectPool.Process();

                if (PersonalStorageMenu != null)
                {
                    // PersonalStorageMenu is hidden again on any tick it becomes visible; its
                    // submenus are opened by their own markers.
                    if (PersonalStorageMenu.Visible)
                    {
                        PersonalStorageMenu.Visible = false;
                    }
                }



                // Garage markers and prompts appear only when PersonalStorageBought is 1.
                if (PersonalStorageBought == 1)
                {



                    if (!inPersonalStorage)
                    {

                        // The slot picker is disabled outside the garage, where purchases go to
                        // the delivery spot instead of a slot.
                        SelectedSlot.Enabled = false;

                        // This loads the npc upon close contact

                        if (Game.Player.Character.CurrentVehicle != null)
                        {

                            // In a car within 2 m of GarageEnterance, the context key toggles the
                            // save menu, whose slot items start SaveVehicleAdv.
                            if (World.GetDistance(Game.Player.Character.Position, GarageEnterance) < 2)
                            {
                                DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Save a vehicle", 1);

                                if (Game.IsControlJustPressed(2, Control.Context))
                                {
                                    SaveAVehicle.Visible = !SaveAVehicle.Visible; // Allows the player to re-enter the garage and the menu will still be hidden

                                }
                            }

                            if (World.GetDistance(Game.Player.Character.Position, GarageEnterance) < 100)
                            {

                                // The drive-in marker is 3 m wide, larger than the 0.65 m markers
                                // used on foot.
                                World.DrawMarker(MarkerType.VerticalCylinder, GarageEnterance, Vector3.Zero, Vector3.Zero, new Vector3(3f, 3f, 0.65f), Color.White);

                                Interval = 1;
                            }
                        }
                        else
                        {

                            // On foot within 2 m of FootEnterance, the context key plays the door
                            // animation, fades out, spawns the slot cars, moves the player to
                            // PersonalStorageExit and marks them inside. The waits pause this
                            // script for 2.7 s in total (1500 + 600 + 600 ms).
                            if (World.GetDistance(Game.Player.Character.Position, FootEnterance) < 2)
                            {

                                DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Enter VIP Parking", 1);

                                if (Game.IsControlJustPressed(2, Control.Context))
                                {

                                    Game.Player.Character.Position = FootEnterance;

                                    Game.Player.Character.Heading = Enterheading;

                                    Game.Player.Character.Task.PlayAnimation("missarmenian2", "open_garage_franklin", 1, 300000, AnimationFlags.None);
                                    // The code above will make the player play an animation

                                    Script.Wait(1500);

                                    Game.FadeScreenOut(600); // Fade out the screen
                                    Script.Wait(600);

                                    // LoadVehicles runs behind the fade, so the cars are in place
                                    // before the screen returns.
                                    LoadVehicles(); // Loads the vehilces into the alloted positions
                                    Game.Player.Character.Position = PersonalStorageExit;

                                    EnterPersonalStorage();

                                    Script.Wait(600);
                                    Game.FadeScreenIn(1200); // Fades back in the screen
                                }
                            }

                            if (World.GetDistance(Game.Player.Character.Position, FootEnterance) < 100)
                            {

                                World.DrawMarker(MarkerType.VerticalCylinder, FootEnterance, Vector3.Zero, Vector3.Zero, new Vector3(0.65f, 0.65f, 0.65f), Color.White);

                                Interval = 1;
                            }
                        }
                    }
                    else
                    {
                        // Inside the garage the slot picker is enabled, so purchases go to the
                        // chosen slot.
                        SelectedSlot.Enabled = true;

                        if (World.GetDistance(Game.Player.Character.Position, RemoveOrAddVehicleMarker) < 100)
                        {

                            World.DrawMarker(MarkerType.VerticalCylinder, RemoveOrAddVehicleMarker, Vector3.Zero, Vector3.Zero, new Vector3(0.65f, 0.65f, 0.65f), Color.White);

                            Interval = 1;
                        }

                        // Within 2 m of the add/remove marker, the context key toggles that menu.
                        if (World.GetDistance(Game.Player.Character.Position, RemoveOrAddVehicleMarker) < 2)
                        {

                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Add or Remove a Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.Context))
                            {

                                RemoveOrAddVehicleMenu.Visible = !RemoveOrAddVehicleMenu.Visible; // Toggles the Remove and add car menu
                            }
                        }

                        if (World.GetDistance(Game.Player.Character.Position, PersonalStorageExit) < 2)
                        {

                            DisplayHelpTextThisFrame("Press ~INPUT_CONTEXT~ to Exit VIP Parking", 1);

                            if (Game.IsControlJustPressed(2, Control.Context))
                            {

                                // On-foot exit: the flag is cleared first, then comes a fade and a
                                // teleport to FootEnterance, and only afterwards are the parked
                                // cars and the peds removed.
                                inPersonalStorage = false;
                                Game.FadeScreenOut(600);
                                Script.Wait(600); // Fade out the screen
                                Game.Player.Character.Position = FootEnterance;
                                Script.Wait(600);
                                Game.FadeScreenIn(1200); // Fades back in the screen

                                // Some data has to be removed so that the next time the player is in the same place the data will not be clearly the same
                                DeleteVehicles();

                                if (PersonalStorageBulkDealer != null)
                                {
                                    PersonalStorageBulkDealer.Delete();
                                }

                                if (PersonalStorageDealer != null)
                                {
                                    PersonalStorageDealer.Delete();
                                }
                            }
                        }


                        // The exit marker is drawn within 100 m, which also sets the tick interval
                        // to 1 ms.
                        if (World.GetDistance(Game.Player.Character.Position, PersonalStorageExit) < 100)
                        {

                            World.DrawMarker(MarkerType.VerticalCylinder, PersonalStorageExit, Vector3.Zero, Vector3.Zero, new Vector3(0.65f, 0.65f, 0.65f), Color.White);

                            Interval = 1;
                        }
                    }

                }
            }


            if (inPersonalStorage == true) // The code below will be used to disolay the context markers shown when in a vehicle of the garage
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {

                    // veh is compared with each slot field. At most one matches, and the match
                    // drives the help text and the three keys handled below.
                    Vehicle veh = Game.Player.Character.CurrentVehicle;
                    // Vehicle 1

                    if (Vehicle1 != null)

                    {
                        if (veh == Vehicle1)
                        {
                            // Cover saves the car, ThrowGrenade opens the helper's customisation
                            // menu and Context exits with the car. Any exception from setting
                            // OpenMenu is swallowed.
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 2

                    if (Vehicle2 != null)
                    {

                        // Slots 2 to 10 repeat the slot 1 prompt and key.
                        if (veh == Vehicle2)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 3

                    if (Vehicle3 != null)
                    {

                        if (veh == Vehicle3)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 4

                    if (Vehicle4 != null)
                    {

                        if (veh == Vehicle4)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 5

                    if (Vehicle5 != null)
                    {

                        if (veh == Vehicle5)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 6

                    if (Vehicle6 != null)
                    {

                        if (veh == Vehicle6)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 7

                    if (Vehicle7 != null)
                    {

                        if (veh == Vehicle7)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 8

                    if (Vehicle8 != null)
                    {

                        if (veh == Vehicle8)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;


                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // Vehicle 9

                    if (Vehicle9 != null)
                    {

                        if (veh == Vehicle9)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;

                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // Vehicle 10

                    if (Vehicle10 != null)
                    {

                        if (veh == Vehicle10)
                        {
                            DisplayHelpTextThisFrame("~INPUT_COVER~ Save Vehicle\n~INPUT_THROW_GRENADE~ Open Customisation\n~INPUT_CONTEXT~ Exit With Vehicle", 1);

                            if (Game.IsControlJustPressed(2, Control.ThrowGrenade))
                            {
                                try
                                {
                                    HKHModHelperNew.SpecializationMenu.OpenMenu = true;

                                }
                                catch
                                {
                                }
                            }
                        }
                    }


                    // All Vehicle Markers related to entering a vehicle ends here

                    //This is the save function

                    if (Game.IsControlJustPressed(2, Control.Cover) && Game.Player.Character.CurrentVehicle != null)
                    {

                        if (Vehicle1 != null)
                        {

                            if (veh == Vehicle1)
                            {
                                // The path here has no leading slashes, giving a
                                // "VIPParking\Garage//Slot1.ini" form of the same file.
                                // SaveWithoutDelete runs while the player sits in the slot 1 car.
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot1.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 2

                        if (Vehicle2 != null)
                        {

                            // Slots 2 to 10 repeat the slot 1 save with their own file.
                            if (veh == Vehicle2)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot2.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 3

                        if (Vehicle3 != null)
                        {

                            if (veh == Vehicle3)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot3.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 4

                        if (Vehicle4 != null)
                        {

                            if (veh == Vehicle4)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot4.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 5

                        if (Vehicle5 != null)
                        {

                            if (veh == Vehicle5)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot5.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 6

                        if (Vehicle6 != null)
                        {

                            if (veh == Vehicle6)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot6.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 7

                        if (Vehicle7 != null)
                        {

                            if (veh == Vehicle7)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot7.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 8

                        if (Vehicle8 != null)
                        {

                            if (veh == Vehicle8)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot8.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 9

                        if (Vehicle9 != null)
                        {

                            if (veh == Vehicle9)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot9.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }


                        // Vehicle 10

                        if (Vehicle10 != null)
                        {

                            if (veh == Vehicle10)
                            {
                                SaveCarHelper.LoadIniFile(path + "Garage//Slot10.ini");
                                SaveCarHelper.SaveWithoutDelete();

                                UI.Notify("Vehicle Saved");
                            }
                        }
                    }



                    // Context in a slot car drives it out through ExitWithVehicle, and each branch
                    // clears its own field first. After one exit, DeleteVehicles has nulled the
                    // remaining fields, so the later checks in this block do not match.
                    if (Game.IsControlJustPressed(2, Control.Context) && Game.Player.Character.CurrentVehicle != null)
                    {
                        // Below is used to sort out the strings

                        // Vehicle 1

                        if (Vehicle1 != null)
                        {

                            if (veh == Vehicle1)
                            {

                                // The slot field is cleared before leaving, so the DeleteVehicles
                                // call inside ExitWithVehicle does not delete the car being driven
                                // out. veh keeps the reference.
                                Vehicle1 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 2

                        if (Vehicle2 != null)
                        {

                            if (veh == Vehicle2)
                            {

                                Vehicle2 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 3

                        if (Vehicle3 != null)
                        {

                            if (veh == Vehicle3)
                            {

                                Vehicle3 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 4

                        if (Vehicle4 != null)
                        {

                            if (veh == Vehicle4)
                            {

                                Vehicle4 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 5

                        if (Vehicle5 != null)
                        {

                            if (veh == Vehicle5)
                            {

                                Vehicle5 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 6

                        if (Vehicle6 != null)
                        {

                            if (veh == Vehicle6)
                            {

                                Vehicle6 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 7

                        if (Vehicle7 != null)
                        {

                            if (veh == Vehicle7)
                            {

                                Vehicle7 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 8

                        if (Vehicle8 != null)
                        {

                            if (veh == Vehicle8)
                            {

                                Vehicle8 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 9

                        if (Vehicle9 != null)
                        {

                            if (veh == Vehicle9)
                            {

                                Vehicle9 = null;
                                ExitWithVehicle(veh);
                            }
                        }


                        // Vehicle 10

                        if (Vehicle10 != null)
                        {

                            if (veh == Vehicle10)
                            {

                                Vehicle10 = null;
                                ExitWithVehicle(veh);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Static, so every instance of this script type shares it. LoadIniFile fills it in the
        /// constructor, and it stays null if that load fails.
        /// </summary>
        public static ScriptSettings Config;

        /// <summary>
        /// Runs on the Aborted event and removes what this script placed: the camera, the preview
        /// and display cars, both blips and the parked slot cars. The delivered car is only
        /// released to the game, so it stays in the world.
        /// </summary>
        public void onShutdown(object sender, EventArgs e) // Used to clean up when the script is shutdown
        {

            if (MainCam != null)
            {
                // The camera is made the rendering camera before the same release sequence used
                // elsewhere.
                World.RenderingCamera = MainCam;
                Function.Call((Hash)0x07E5B515DB0636FC, 0, 0, 3000, 1, 0);
                MainCam.IsActive = false;
                MainCam.Destroy();
            }

            if (PreviewVehicle != null)
            {
                PreviewVehicle.Delete();
            }

            if (DisplayVehicle1 != null)
            {
                DisplayVehicle1.Delete();
            }

            if (DisplayVehicle2 != null)
            {
                DisplayVehicle2.Delete();
            }

            if (VIPParkingBlip != null)
            {
                VIPParkingBlip.Remove();
            }

            if (LuxuryAutoBlip != null)
            {
                LuxuryAutoBlip.Remove();
            }

            if (BoughtVehicle != null)
            {
                BoughtVehicle.MarkAsNoLongerNeeded();
            }

            // DeleteVehicles removes only spawned slot cars; the slot files keep their saved cars
            // for the next visit.
            DeleteVehicles();
        }
    }
}
