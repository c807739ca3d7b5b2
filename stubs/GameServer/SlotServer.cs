// Stand-in for the game's server (written for this project): the link behind the SmartFox replacement and the command dispatch.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ProtoMessage;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace GameServer
{
    public partial class SlotServer : IServerLink
    {
        public readonly Settings Settings;
        public readonly List<MachineDef> Machines = new List<MachineDef>();
        /// <summary>Accounts by login key ("guest:device" / "fb:id"); Player is the one logged in.</summary>
        public readonly Dictionary<string, PlayerState> Accounts = new Dictionary<string, PlayerState>();
        public PlayerState Player;
        /// <summary>Billing transaction ids already paid as orders.</summary>
        public HashSet<string> PaidOrders = new HashSet<string>();
        public SmartFox Client;
        /// <summary>Jackpot pools per machine code.</summary>
        public readonly Dictionary<int, List<long>> Jackpots = new Dictionary<int, List<long>>();
        public Random Random = new Random();
        public Func<DateTime> Clock = () => DateTime.UtcNow;

        bool zoneReplyPending;
        readonly Dictionary<string, Action<ISFSObject>> handlers = new Dictionary<string, Action<ISFSObject>>();
        readonly ProtoMessageSerializer serializer = new ProtoMessageSerializer();

        /// <summary>The server of the machines and settings in dataDir; with a saveDir, its accounts are kept there.</summary>
        public SlotServer(string dataDir, string saveDir = null)
        {
            XElement table = XDocument.Load(Path.Combine(dataDir, "machines.xml")).Root;
            string slotDataDir = Path.Combine(dataDir, (string)table.Attribute("slotDataDir"));
            foreach (XElement m in table.Elements("Machine"))
                Machines.Add(MachineDef.Load(m, slotDataDir));
            Settings = Settings.Load(Path.Combine(dataDir, "settings.xml"));
            foreach (XElement j in Settings.Root.Elements("Jackpot"))
                Jackpots[(int)j.Attribute("code")] = Inits((int)j.Attribute("code"));
            RegisterHandlers();
            if (saveDir != null)
                KeepAccountsIn(saveDir);
        }

        public MachineDef Machine(int code) { return Machines.FirstOrDefault(m => m.Code == code); }

        /// <summary>Cuts the connection of the connected client.</summary>
        public void DropLink()
        {
            if (Client != null)
                Client.DropConnection("server dropped the link");
            Client = null;
        }

        public void OnConnect(SmartFox client, string host, int port)
        {
            Client = client;
            client.Enqueue(SFSEvent.CONNECTION, new Dictionary<string, object> { { "success", true } });
        }

        public void OnDisconnect(SmartFox client)
        {
            if (Client == client)
                Client = null;
            Seen();
        }

        public void OnRequest(SmartFox client, IRequest request)
        {
            if (client != Client)
                return;   // a client whose link was cut is not heard
            if (request is LoginRequest)
                Login((LoginRequest)request);
            else if (request is LogoutRequest)
            {
                Player = null;
                client.Enqueue(SFSEvent.LOGOUT, new Dictionary<string, object>());
            }
            else if (request is JoinRoomRequest)
            {
                object id = ((JoinRoomRequest)request).Id;
                MachineDef m = id is int ? Machine((int)id) : Machines.FirstOrDefault(x => x.Name == id as string);
                if (m == null)
                    client.Enqueue(SFSEvent.ROOM_JOIN_ERROR, new Dictionary<string, object> { { "errorMessage", "no such room" } });
                else
                    JoinRoomEvent(m);
            }
            else if (request is LeaveRoomRequest)
            {
                Room room = ((LeaveRoomRequest)request).Room;
                room.IsJoined = false;
                if (Player != null)
                    Player.Machine = 0;
                client.Enqueue(SFSEvent.USER_EXIT_ROOM, new Dictionary<string, object> { { "room", room }, { "user", client.MySelf } });
            }
            else if (request is ExtensionRequest)
            {
                var ext = (ExtensionRequest)request;
                if (Player == null)
                    return;
                // The zone-join reply goes out with the first request the client makes once it
                // sees itself logged in (its first heartbeat), as a real server's reply comes in
                // after the login event.
                if (zoneReplyPending)
                {
                    zoneReplyPending = false;
                    JoinZone();
                }
                Action<ISFSObject> handler;
                if (handlers.TryGetValue(ext.Command, out handler))
                    handler(ext.Params);
            }
            Seen();
        }

        /// <summary>Keeps when the logged-in player was last heard or left, on the server's clock.</summary>
        void Seen()
        {
            if (Player != null)
            {
                Player.LastSeen = Clock();
                SaveAccounts();
            }
        }

        void Login(LoginRequest req)
        {
            LoginReq login = Read<LoginReq>(req.Params) ?? new LoginReq();
            bool facebook = login.user_type == 1 && !string.IsNullOrEmpty(login.sns_user_id);
            string key = facebook ? "fb:" + login.sns_user_id : "guest:" + login.device_id;
            PlayerState p = ExistingAccount(key, login);
            if (p == null)
            {
                DateTime now = Clock();
                p = new PlayerState
                {
                    Id = 1000 + Accounts.Count, FacebookId = facebook ? login.sns_user_id : null,
                    Chips = Settings.StartChips, Level = 1, NeedExp = Settings.NeedExp(1), Registered = now,
                    VideoBonusLeft = int.Parse(Settings.Attr("videoBonusCount")), BrokenLeft = int.Parse(Settings.Attr("brokenLeft")),
                    DailyReadyAt = now, HourlyReadyAt = now, WinnerChallengeEnd = now.AddHours(double.Parse(Settings.Attr("winnerChallengeHours"))),
                    ChallengeEnd = now.AddHours(double.Parse(Settings.Attr("challengeHours")))
                };
                p.UserName = p.Id.ToString();
                p.Name = facebook && !string.IsNullOrEmpty(login.name) ? login.name : "Guest" + p.Id;
                if (facebook && !string.IsNullOrEmpty(login.avatar))
                    p.Avatar = login.avatar;
                foreach (XElement w in Settings.Root.Elements("WinnerChallenge"))
                    p.WinnerChallenges.Add(new WinnerChallenge { id = (int)w.Attribute("id"), need_chip = (int)w.Attribute("needChip"), reward = (long)w.Attribute("reward") });
                foreach (XElement i in Settings.Root.Elements("Inbox"))
                {
                    p.Inbox.Add(new InboxInfo { inbox_id = (int)i.Attribute("id"), type = (int)i.Attribute("type"), desc = (string)i.Attribute("desc"), reward = (int)i.Attribute("reward") });
                    p.InboxEnds[(int)i.Attribute("id")] = now.AddHours((double)i.Attribute("hours"));
                }
                Accounts[key] = p;
            }
            Player = p;
            Player.Machine = 0;
            Client.Enqueue(SFSEvent.LOGIN, new Dictionary<string, object> { { "user", new User(p.Id, p.UserName) }, { "zone", req.ZoneName } });
            zoneReplyPending = true;
        }

        void JoinRoomEvent(MachineDef m)
        {
            Player.Machine = m.Code;
            Client.Enqueue(SFSEvent.ROOM_JOIN, new Dictionary<string, object> { { "room", new Room(m.Code, m.Name) } });
        }

        // ---- wire helpers: key "b" carries protobuf bytes, "e" an Error ----

        public T Read<T>(ISFSObject p) where T : class
        {
            if (p == null || !p.ContainsKey("b"))
                return null;
            using (var s = new MemoryStream(p.GetByteArray("b").Bytes))
                return (T)serializer.Deserialize(s, null, typeof(T));
        }

        byte[] Bytes(object msg)
        {
            using (var s = new MemoryStream())
            {
                serializer.Serialize(s, msg);
                return s.ToArray();
            }
        }

        /// <summary>Sends an extension response (a reply or a push) with the message under "b".</summary>
        public void Send(string cmd, object msg) { Send(cmd, "b", msg); }

        public void SendError(string cmd, string message) { Send(cmd, "e", new Error { message = message }); }

        void Send(string cmd, string key, object msg)
        {
            SFSObject o = new SFSObject();
            o.PutByteArray(key, new ByteArray(Bytes(msg)));
            Client.Enqueue(SFSEvent.EXTENSION_RESPONSE, new Dictionary<string, object> { { "cmd", cmd }, { "params", o } });
        }

        /// <summary>Changes the chips and pushes updatechips with the command the client routes on.</summary>
        public void AddChips(string command, long change)
        {
            Player.Chips += change;
            Send("updatechips", new UpdateChipsResp { command = command, changeChips = change, finalChips = Player.Chips });
        }

        /// <summary>Adds experience, levels up (with its bonus) and pushes updateexp.</summary>
        public void AddExp(int exp)
        {
            Player.Exp += exp;
            bool up = false;
            while (Player.Exp >= Player.NeedExp)
            {
                Player.Exp -= Player.NeedExp;
                Player.Level++;
                Player.NeedExp = Settings.NeedExp(Player.Level);
                up = true;
            }
            if (up)
                AddChips("levelUpBonus", (long)Settings.LevelUpBonus * Player.Level);
            Send("updateexp", new UpdateExpResp { isupgrade = up, exp = Player.Exp, needexp = Player.NeedExp, gamelevel = Player.Level });
        }

        public long LeftMs(DateTime at) { return Math.Max(0, (long)(at - Clock()).TotalMilliseconds); }
    }
}
