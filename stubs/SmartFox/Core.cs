// Stand-in for the Sfs2X event types (Sfs2X.Core), written for this project from the game's calls, not the vendor's code.
using System.Collections;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary args)
        {
            Type = type;
            Params = new Hashtable(args);
        }

        public string Type { get; private set; }

        /// <summary>Event arguments by key; a missing key reads as null.</summary>
        public IDictionary Params { get; private set; }
    }

    /// <summary>
    /// Only the event names that the game uses are defined here, while the SFSEvent class in Sfs2X
    /// has more, such as PUBLIC_MESSAGE.
    /// </summary>
    public class SFSEvent : BaseEvent
    {
        public SFSEvent(string type, IDictionary args) : base(type, args) { }

        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";
        public const string LOGOUT = "logout";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string ROOM_ADD = "roomAdd";
        public const string ROOM_REMOVE = "roomRemove";
        public const string ROOM_JOIN = "roomJoin";
        public const string ROOM_JOIN_ERROR = "roomJoinError";
        public const string ROOM_GROUP_SUBSCRIBE = "roomGroupSubscribe";
        public const string ROOM_VARIABLES_UPDATE = "roomVariablesUpdate";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string USER_VARIABLES_UPDATE = "userVariablesUpdate";
        public const string PLAYER_TO_SPECTATOR = "playerToSpectator";
        public const string PLAYER_TO_SPECTATOR_ERROR = "playerToSpectatorError";
        public const string SPECTATOR_TO_PLAYER = "spectatorToPlayer";
        public const string SPECTATOR_TO_PLAYER_ERROR = "spectatorToPlayerError";
    }
}
