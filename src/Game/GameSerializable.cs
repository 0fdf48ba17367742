/*
 * Defines three serializable analytics records, one per level, one per day of play and one per day
 * of ad events. Each passes its key from SerializableName to the AnalyticsSerializable base and
 * exposes an Index string that identifies it, either the level number or the current day.
 */
using System;

namespace Game
{
    public class SerializableName
    {
        /// <summary>
        /// Record keys given to the base constructors; each record class passes one of them.
        /// </summary>
        public const string GameLevel = "game_level";
        public const string GameLevelDay = "game_level_day";
        public const string GameAdsDay = "game_ads_day";
    }

    [Serializable]
    public class GameLevel : alranix.AnalyticsSerializable
    {
        public int level;
        public ulong time;
        public int count;

        public GameLevel()
            : base(SerializableName.GameLevel)
        {
        }

        /// <summary>
        /// Index is the level number as text; the setter uses Convert.ToInt32, so a non-numeric
        /// value throws and null becomes 0.
        /// </summary>
        public override string Index
        {
            get { return level.ToString(); }
            set { level = Convert.ToInt32(value); }
        }
    }

    [Serializable]
    public class GameLevelDay : alranix.AnalyticsSerializable
    {
        public string date;
        public int level;
        public ulong time;
        public int count;
        public int win;
        public int lose;
        public int online;
        public int sprite_point;
        public int revive_point;

        public GameLevelDay()
            : base(SerializableName.GameLevelDay)
        {
        }

        public override string Index
        {
            // Reading Index also overwrites date with today's eight-digit yyyyMMdd text from
            // AnalyticsSystem.dateTimeNow, so any read restamps the record to the current day.
            get { return date = alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"); }
            set { date = value; }
        }

        /// <summary>
        /// Adds the gap from time to tick to online, e.g. time 100 and tick 160 add 60; a tick at
        /// or before time adds nothing, and time is not changed here.
        /// </summary>
        public void update_online(ulong tick)
        {
            if (time < tick)
                online += (int)(tick - time);
        }
    }

    [Serializable]
    public class GameAdsDay : alranix.AnalyticsSerializable
    {
        public string date;
        public ulong time;
        public int interstitial_ok, interstitial_opened, interstitial_fail;
        public int rewardvideo_ok, rewardvideo_opened, rewardvideo_fail, rewardvideo_rewarded;
        public int banner_ok, banner_fail;

        public GameAdsDay()
            : base(SerializableName.GameAdsDay)
        {
        }

        public override string Index
        {
            // Same as GameLevelDay: a read restamps date with today's day.
            get { return date = alranix.AnalyticsSystem.dateTimeNow.ToString("yyyyMMdd"); }
            set { date = value; }
        }
    }
}
