// Stand-in for the game's server (written for this project): the accounts kept in the save folder, and what a login brings
// (binding a device's guest account to Facebook, the first binding's bonus, welcome back, the settings' add-rewards).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;
using ProtoMessage;

namespace GameServer
{
    public partial class SlotServer
    {
        /// <summary>What the save file holds: the players, the login key that reaches each (by id), the order ids paid.</summary>
        class SaveFile
        {
            public List<PlayerState> Players = new List<PlayerState>();
            public Dictionary<string, int> Logins = new Dictionary<string, int>();
            public HashSet<string> PaidOrders = new HashSet<string>();
        }

        static readonly JsonSerializerOptions SaveOptions = new JsonSerializerOptions { IncludeFields = true, PreferredObjectCreationHandling = JsonObjectCreationHandling.Populate };

        string savePath;
        FileStream saveFile;    // kept open: each save rewrites it
        bool bindingBonusDue;   // the login bound a guest account to Facebook: its join-zone reply brings the bonus
        int daysAway;           // days since the logged-in player was last seen, on the server's clock

        /// <summary>Keeps the accounts in that folder: those saved there are read now, and each request saves them.</summary>
        void KeepAccountsIn(string saveDir)
        {
            savePath = Path.Combine(saveDir, "server-accounts.json");
            if (!File.Exists(savePath))
                return;
            SaveFile f = JsonSerializer.Deserialize<SaveFile>(File.ReadAllText(savePath), SaveOptions);
            foreach (KeyValuePair<string, int> login in f.Logins)
                Accounts[login.Key] = f.Players.First(p => p.Id == login.Value);
            PaidOrders = f.PaidOrders;
        }

        void SaveAccounts()
        {
            if (savePath == null)
                return;
            var f = new SaveFile { Players = Accounts.Values.Distinct().ToList(), Logins = Accounts.ToDictionary(a => a.Key, a => a.Value.Id), PaidOrders = PaidOrders };
            if (saveFile == null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(savePath));
                saveFile = new FileStream(savePath, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
            }
            byte[] bytes = JsonSerializer.SerializeToUtf8Bytes(f, SaveOptions);
            saveFile.Position = 0;
            saveFile.Write(bytes, 0, bytes.Length);
            saveFile.SetLength(bytes.Length);
            saveFile.Flush();
        }

        /// <summary>
        /// The account a login reaches, if any. A Facebook login new to the server, from a device whose guest account
        /// is bound to no Facebook user yet, binds that account: it keeps its chips and level, and its reply pays the bonus.
        /// </summary>
        PlayerState ExistingAccount(string key, LoginReq login)
        {
            PlayerState p;
            bindingBonusDue = false;
            if (!Accounts.TryGetValue(key, out p) && key.StartsWith("fb:") && Accounts.TryGetValue("guest:" + login.device_id, out p))
            {
                if (p.FacebookId != null)
                    return null;
                p.FacebookId = login.sns_user_id;
                p.Name = string.IsNullOrEmpty(login.name) ? p.Name : login.name;
                p.Avatar = string.IsNullOrEmpty(login.avatar) ? p.Avatar : login.avatar;
                Accounts[key] = p;
                bindingBonusDue = true;
            }
            daysAway = p == null || p.LastSeen == default(DateTime) ? 0 : (int)(Clock() - p.LastSeen).TotalDays;
            return p;
        }

        /// <summary>
        /// Before the join-zone reply: the binding bonus; after the settings' welcomeBackDays away, the welcome back bonus;
        /// each AddReward of the settings once, at the first login registeredDays after registration.
        /// </summary>
        void LoginRewards()
        {
            if (bindingBonusDue)
                AddChips("facebookBindingBonus", int.Parse(Settings.Attr("facebookBindingBonus")));
            bindingBonusDue = false;
            if (daysAway >= int.Parse(Settings.Attr("welcomeBackDays")))
            {
                int reward = int.Parse(Settings.Attr("welcomeBackBonus"));
                Send("updatewelcomebackbonus", new UpdateWelcomeBackBonusResp { interval_day = daysAway, reward = reward });
                AddChips("updatewelcomebackbonus", reward);
            }
            daysAway = 0;
            foreach (XElement a in Settings.Root.Elements("AddReward"))
            {
                int id = (int)a.Attribute("id");
                if (Player.AddRewards.Contains(id) || Clock() < Player.Registered.AddDays((double)a.Attribute("registeredDays")))
                    continue;
                Player.AddRewards.Add(id);
                var r = new UpdateUserAddRewardResp { num = (int)a.Attribute("num"), type = (int)a.Attribute("type"), desc = (string)a.Attribute("desc") };
                Send("updateUserAddReward", r);
                if (r.type == 1)
                    AddChips("userAddReward", r.num);
            }
        }
    }
}
