// Stand-in for the Sfs2X SmartFox client, written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Managers;
using Sfs2X.Requests;

namespace Sfs2X
{
    /// <summary>The server stand-in behind the client, in the same process.</summary>
    public interface IServerLink
    {
        void OnConnect(SmartFox client, string host, int port);
        void OnRequest(SmartFox client, IRequest request);
        void OnDisconnect(SmartFox client);
    }

    public class SmartFox
    {
        /// <summary>Set by the host (Player/tests); null means there is no server to reach.</summary>
        public static IServerLink ServerLink;

        private readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        private readonly Queue<SFSEvent> queue = new Queue<SFSEvent>();
        private readonly RoomManager roomManager = new RoomManager();
        private string loginZone;

        public bool IsConnected { get; private set; }
        public User MySelf { get; private set; }
        public string CurrentZone { get; private set; }
        public Room LastJoinedRoom { get; private set; }
        public IRoomManager RoomManager { get { return roomManager; } }
        /// <summary>
        /// Holds only rooms this client has joined, added when a ROOM_JOIN event is applied; the
        /// Sfs2X list also carries the rooms of the subscribed groups.
        /// </summary>
        public List<Room> RoomList { get { return roomManager.Rooms; } }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            List<EventListenerDelegate> list;
            if (!listeners.TryGetValue(eventType, out list))
                listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveAllEventListeners()
        {
            listeners.Clear();
        }

        /// <summary>
        /// With no ServerLink this stub queues a failed CONNECTION event instead of trying a socket
        /// as the Sfs2X client does, and the failure only reaches listeners on the next
        /// ProcessEvents.
        /// </summary>
        public void Connect(string host, int port)
        {
            if (ServerLink == null)
            {
                Enqueue(SFSEvent.CONNECTION, new Dictionary<string, object> { { "success", false }, { "errorMessage", "no server" } });
                return;
            }
            ServerLink.OnConnect(this, host, port);
        }

        /// <summary>
        /// Requests go to ServerLink in the same process; with none set they are dropped without
        /// any error event.
        /// </summary>
        public void Send(IRequest request)
        {
            LoginRequest login = request as LoginRequest;
            if (login != null)
                loginZone = login.ZoneName;
            if (ServerLink != null)
                ServerLink.OnRequest(this, request);
        }

        public void Disconnect()
        {
            if (ServerLink != null)
                ServerLink.OnDisconnect(this);
            IsConnected = false;
            Enqueue(SFSEvent.CONNECTION_LOST, new Dictionary<string, object> { { "reason", "manual" } });
        }

        /// <summary>The server side cutting the link.</summary>
        public void DropConnection(string reason)
        {
            IsConnected = false;
            Enqueue(SFSEvent.CONNECTION_LOST, new Dictionary<string, object> { { "reason", reason } });
        }

        /// <summary>Queues an event; it is raised by the next ProcessEvents.</summary>
        public void Enqueue(string eventType, Dictionary<string, object> args)
        {
            queue.Enqueue(new SFSEvent(eventType, args ?? new Dictionary<string, object>()));
        }

        /// <summary>Raises, in order, the events queued before this call.</summary>
        public void ProcessEvents()
        {
            int count = queue.Count;
            for (int i = 0; i < count; i++)
            {
                SFSEvent evt = queue.Dequeue();
                Apply(evt);
                List<EventListenerDelegate> list;
                if (!listeners.TryGetValue(evt.Type, out list))
                    continue;
                foreach (EventListenerDelegate listener in list.ToArray())
                    listener(evt);
            }
        }

        private void Apply(SFSEvent evt)
        {
            switch (evt.Type)
            {
                case SFSEvent.CONNECTION:
                    IsConnected = evt.Params["success"] is bool && (bool)evt.Params["success"];
                    break;
                case SFSEvent.LOGIN:
                    User user = evt.Params["user"] as User;
                    if (user != null)
                    {
                        MySelf = user;
                        CurrentZone = (evt.Params["zone"] as string) ?? loginZone;
                    }
                    break;
                case SFSEvent.ROOM_JOIN:
                    Room room = evt.Params["room"] as Room;
                    if (room != null)
                    {
                        room.IsJoined = true;
                        roomManager.Add(room);
                        LastJoinedRoom = room;
                    }
                    break;
                case SFSEvent.LOGOUT:
                    MySelf = null;
                    CurrentZone = null;
                    break;
                case SFSEvent.CONNECTION_LOST:
                    IsConnected = false;
                    MySelf = null;
                    CurrentZone = null;
                    LastJoinedRoom = null;
                    roomManager.Rooms.Clear();
                    break;
            }
        }
    }
}
