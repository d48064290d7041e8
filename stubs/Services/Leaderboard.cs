// Stands in for the framework's high-score service: game modes, the local list of records
// (kept in StateManager.Shared, so it survives a restart) and the online leaderboard, which is
// not rebuilt: a submitted score is printed and recorded in Leaderboard.Submissions, and the
// callback, run on the game's next update, reports that no server was reached.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Microsoft.Xna.Framework;
using AEMobile.Android.GameFramework.XNA;

namespace AEMobile.Android.GameFramework
{
    public enum Order
    {
        HighToLow
    }

    public enum ScoreFormat
    {
        NoDecimal
    }

    [DataContract]
    public class GameMode
    {
        public static GameMode Default { get; } = new GameMode(0, "Default", "Default", Order.HighToLow, ScoreFormat.NoDecimal);

        public GameMode(int id, string modeName, string title, Order order, ScoreFormat format)
        {
            Id = id;
            ModeName = modeName;
            Title = title;
            Order = order;
            Format = format;
        }

        [DataMember]
        public int Id { get; private set; }
        [DataMember]
        public string ModeName { get; private set; }
        [DataMember]
        public string Title { get; private set; }
        [DataMember]
        public Order Order { get; private set; }
        [DataMember]
        public ScoreFormat Format { get; private set; }
    }
}

namespace AEMobile.Android.GameFramework.XNA.AEHighScore
{
    public enum HighScoreListType
    {
        Local
    }

    [DataContract]
    public class GameData
    {
        [DataMember]
        public string Nickname { get; set; }
        [DataMember]
        public double Score { get; set; }
        [DataMember]
        public GameMode Mode { get; set; }
    }

    public class Leaderboard
    {
        const string Key = "__Leaderboard";

        public static Leaderboard Current { get; } = new Leaderboard();

        /// <summary>Every score sent to the (absent) leaderboard server, oldest first.</summary>
        public static List<(string ModeName, long Score)> Submissions { get; } = new List<(string ModeName, long Score)>();

        readonly Queue<Action> pending = new Queue<Action>();
        Game pumpGame;

        public int HighScoreAppId { get; set; }

        // The local records, oldest first, as kept in StateManager.Shared.
        internal List<GameData> Records
        {
            get
            {
                var records = StateManager.Shared.Get<List<GameData>>(Key);
                if (records == null)
                {
                    records = new List<GameData>();
                    StateManager.Shared.Set(Key, records);
                }
                return records;
            }
        }

        public void Initialize()
        {
            // Callbacks run from the game's update, as the real service answered later.
            if (AEGame.Current != null && pumpGame != AEGame.Current)
            {
                pumpGame = AEGame.Current;
                pumpGame.Components.Add(new Pump(pumpGame, pending));
            }
        }

        public void Save(GameData data)
        {
            Records.Add(data);
            StateManager.Shared.Save();
        }

        public void Update(GameData data)
        {
            StateManager.Shared.Save();
        }

        public GameData GetHighest(GameMode mode)
        {
            return Sorted(mode).FirstOrDefault();
        }

        // The records of a mode, best first.
        internal List<GameData> Sorted(GameMode mode)
        {
            var records = Records.Where(r => r.Mode != null && r.Mode.ModeName == mode.ModeName);
            return records.OrderByDescending(r => r.Score).ToList();
        }

        public string GetLatestNickname()
        {
            var records = Records;
            return records.Count == 0 ? null : records[records.Count - 1].Nickname;
        }

        public void SubmitScore(string modeName, long score, Action<GameServiceResult> completed)
        {
            Submissions.Add((modeName, score));
            Console.WriteLine("[Leaderboard] SubmitScore " + modeName + " " + score + " (no leaderboard server here; not sent)");
            var result = new GameServiceResult { Error = new InvalidOperationException("No leaderboard server here.") };
            if (pumpGame != null && pumpGame == AEGame.Current)
            {
                pending.Enqueue(() => completed(result));
            }
            else
            {
                completed(result);
            }
        }

        class Pump : GameComponent
        {
            readonly Queue<Action> pending;

            public Pump(Game game, Queue<Action> pending) : base(game)
            {
                this.pending = pending;
            }

            public override void Update(GameTime gameTime)
            {
                while (pending.Count > 0)
                {
                    pending.Dequeue()();
                }
            }
        }
    }
}
