// Stand-in for the game's unit database and its entities (Totally Accurate Battle Simulator's
// Landfall.TABS): not the game's code. The database stores what is added and looks it up by ID.
using System;
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS.AI.Components;
using Landfall.TABS.Workshop;

namespace Landfall.TABS
{
    public partial class LandfallUnitDatabase : ScriptableObject
    {
        private static LandfallUnitDatabase database;

        private List<GameObject> Weapons = new(), CharacterProps = new(), CombatMoves = new(), Projectiles = new(), UnitBases = new();
        private List<UnitBlueprint> Units = new();
        private List<Faction> Factions = new();
        private List<TABSCampaignAsset> Campaigns = new();
        private List<TABSCampaignLevelAsset> CampaignLevels = new();
        private List<MapAsset> Maps = new();
        private readonly Dictionary<DatabaseID, UnitBlueprint> unitsByID = new();
        private readonly Dictionary<DatabaseID, Faction> factionsByID = new();

        public static LandfallUnitDatabase GetDatabase()
        {
            if (!database)
            {
                database = CreateInstance<LandfallUnitDatabase>();
                database.LoadGameAssets();
            }
            return database;
        }

        public void AddUnitWithID(UnitBlueprint unit) => unitsByID[unit.Entity.GUID] = unit;

        public void AddFactionWithID(Faction faction) => factionsByID[faction.Entity.GUID] = faction;

        public UnitBlueprint GetUnitBlueprint(DatabaseID id) => unitsByID.TryGetValue(id, out var unit) ? unit : null;

        public Faction GetFaction(DatabaseID id) => factionsByID.TryGetValue(id, out var faction) ? faction : null;

        public IReadOnlyList<Faction> GetFactions() => Factions;
    }

    [Serializable]
    public struct DatabaseID
    {
        private static int lastID = 100000;

        public int m_ID;

        public DatabaseID(int id) => m_ID = id;

        public static DatabaseID NewID() => new DatabaseID(++lastID);
    }

    [Serializable]
    public class DatabaseEntity
    {
        public DatabaseID GUID;
        public string Name;
        public Sprite SpriteIcon;

        public void GenerateNewID() => GUID = DatabaseID.NewID();
    }

    public interface IDatabaseEntity
    {
        DatabaseEntity Entity { get; }
    }

    public enum Team { Red, Blue }

    public class VoiceBundle : ScriptableObject { }

    public class UnitBlueprint : ScriptableObject, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;
        [SerializeField] private string vocalRef, deathRef, footRef;
        [SerializeField] private UnitBlueprint[] Riders;

        public uint forceCost;
        public float health = 100f, sizeMultiplier = 1f, movementSpeedMuiltiplier = 1f, balanceMultiplier = 1f, turnSpeed = 1f,
            stepMultiplier = 1f, minSizeRandom = 1f, maxSizeRandom = 1f, massMultiplier = 1f;
        public bool holdinigWithTwoHands, excludeFromWinCondition;
        public VoiceBundle voiceBundle;
        public GameObject UnitBase, RightWeapon, LeftWeapon;
        public GameObject[] m_props, objectsToSpawnAsChildren;
        public IMovementComponent[] MovementComponents;

        public DatabaseEntity Entity => m_entity;

        public string Name => Entity.Name;
    }

    public class Faction : ScriptableObject, IDatabaseEntity
    {
        public enum FactionCatagory { ORIGINAL, DaggersPierce }

        [SerializeField] private DatabaseEntity m_entity;

        public UnitBlueprint[] Units;
        public bool m_displayFaction = true;
        public FactionCatagory m_FactionCatagory;

        public DatabaseEntity Entity => m_entity;

        public void Init() => m_entity = new DatabaseEntity();
    }

    public class MapAsset : ScriptableObject, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;

        public DatabaseEntity Entity => m_entity;
    }

    public static class Localizer
    {
        public enum Language { ENGLISH }

        private static Language m_locale;
        // The stand-in game ships no translations.
        private static readonly Dictionary<string, string> phrases = new();

        public static string GetSinglePhrase(string key) => key != null && phrases.TryGetValue(key, out var phrase) ? phrase : null;

        public static void SetLanguage(Language language) => m_locale = language;
    }
}

namespace Landfall.TABS.Workshop
{
    public class TABSCampaignAsset : ScriptableObject, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;

        public DatabaseEntity Entity => m_entity;
    }

    public class TABSCampaignLevelAsset : ScriptableObject, IDatabaseEntity
    {
        [SerializeField] private DatabaseEntity m_entity;

        public DatabaseEntity Entity => m_entity;
    }
}

namespace Landfall.TABS.AI.Components
{
    public interface IMovementComponent { }
}

namespace Landfall.TABS.AI.Components.Modifiers
{
    [Serializable]
    public class KeepRangedDistance : IMovementComponent
    {
        public float distance;
    }
}
