// Plain stand-in for the game's models and its catalogue of vehicles and player peds.
using System.Collections.Generic;
using System.Linq;

namespace GTA
{
    public struct Model
    {
        public Model(string name) : this(HashOf(name))
        {
        }

        public Model(int hash)
        {
            Hash = hash;
        }

        public Model(PedHash hash) : this((int)hash)
        {
        }

        public Model(VehicleHash hash) : this((int)hash)
        {
        }

        public int Hash { get; }

        /// <summary>
        /// Validity here means only being one of the catalogue's names, unlike the game, which
        /// knows every model it ships; IsInCdImage and IsLoaded below simply repeat this.
        /// </summary>
        public bool IsValid => Catalogue.Names.ContainsKey(Hash);

        public bool IsInCdImage => IsValid;

        public bool IsLoaded => IsValid;

        /// <summary>
        /// Returns at once, never waiting out the timeout, while the script hook's Request asks the
        /// game to load the model and waits until it is loaded or the timeout passes.
        /// </summary>
        public bool Request(int timeout) => IsValid;

        public void MarkAsNoLongerNeeded()
        {
        }

        /// <summary>The game's GET_HASH_KEY: Jenkins one-at-a-time over the lower-case name.</summary>
        public static int HashOf(string name)
        {
            uint h = 0;
            foreach (char c in (name ?? "").ToLowerInvariant())
            {
                h += c;
                h += h << 10;
                h ^= h >> 6;
            }
            h += h << 3;
            h ^= h >> 11;
            h += h << 15;
            return unchecked((int)h);
        }

        public static implicit operator Model(string name) => new Model(name);

        public static implicit operator Model(int hash) => new Model(hash);

        public static implicit operator Model(PedHash hash) => new Model(hash);

        public static implicit operator Model(VehicleHash hash) => new Model(hash);

        public static bool operator ==(Model left, Model right) => left.Hash == right.Hash;

        public static bool operator !=(Model left, Model right) => left.Hash != right.Hash;

        public override bool Equals(object obj) => obj is Model other && other.Hash == Hash;

        public override int GetHashCode() => Hash;

        public override string ToString() => Catalogue.Names.TryGetValue(Hash, out string name) ? name : "0x" + Hash.ToString("X8");
    }

    /// <summary>The models this stand-in knows: each vehicle with its game class and shown name, and the three player peds.</summary>
    internal static class Catalogue
    {
        static readonly (string Name, VehicleClass Class, string Shown)[] List =
        {
            ("blista", VehicleClass.Compacts, "Blista"),
            ("asea", VehicleClass.Sedans, "Asea"),
            ("baller", VehicleClass.SUVs, "Baller"),
            ("felon", VehicleClass.Coupes, "Felon"),
            ("dominator", VehicleClass.Muscle, "Dominator"),
            ("ztype", VehicleClass.SportsClassics, "Z-Type"),
            ("elegy2", VehicleClass.Sports, "Elegy RH8"),
            ("adder", VehicleClass.Super, "Adder"),
            ("zentorno", VehicleClass.Super, "Zentorno"),
            ("bati", VehicleClass.Motorcycles, "Bati 801"),
            ("bifta", VehicleClass.OffRoad, "Bifta"),
            ("mixer", VehicleClass.Industrial, "Mixer"),
            ("utillitruck", VehicleClass.Utility, "Utility Truck"),
            ("burrito", VehicleClass.Vans, "Burrito"),
            ("barracks", VehicleClass.Military, "Barracks"),
            ("benson", VehicleClass.Commercial, "Benson"),
            ("jetmax", VehicleClass.Boats, "Jetmax"),
        };

        static readonly Dictionary<int, (string Name, VehicleClass Class, string Shown)> Vehicles = List.ToDictionary(v => Model.HashOf(v.Name));

        internal static readonly Dictionary<int, string> Names = List.Select(v => v.Name)
            .Concat(new[] { "player_zero", "player_one", "player_two" }).ToDictionary(Model.HashOf);

        internal static bool IsVehicle(Model model) => Vehicles.ContainsKey(model.Hash);

        /// <summary>The game class of a vehicle model, or -1 for a model that is no vehicle.</summary>
        internal static int ClassOf(int hash) => Vehicles.TryGetValue(hash, out var vehicle) ? (int)vehicle.Class : -1;

        internal static string ShownName(Model model) => Vehicles[model.Hash].Shown;
    }
}
