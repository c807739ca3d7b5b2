// Stand-in for the Sfs2X requests, written for this project from the game's calls, not the vendor's code.
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    /// <summary>A request handed to SmartFox.ServerLink.OnRequest.</summary>
    public interface IRequest { }

    public class ExtensionRequest : IRequest
    {
        /// <summary>
        /// The room argument is ignored here; Sfs2X sends the request to that room's extension.
        /// </summary>
        public ExtensionRequest(string cmd, ISFSObject parameters, Room room = null)
        {
            Command = cmd;
            Params = parameters;
        }

        public string Command { get; private set; }
        public ISFSObject Params { get; private set; }
    }

    public class LoginRequest : IRequest
    {
        /// <summary>
        /// Drops the user name and password, which Sfs2X sends to the server.
        /// </summary>
        public LoginRequest(string userName, string password, string zoneName, ISFSObject parameters)
        {
            ZoneName = zoneName;
            Params = parameters;
        }

        public string ZoneName { get; private set; }
        public ISFSObject Params { get; private set; }
    }

    public class LogoutRequest : IRequest { }

    public class JoinRoomRequest : IRequest
    {
        /// <param name="id">room id (int) or room name (string)</param>
        public JoinRoomRequest(object id, string pass, int? roomIdToLeave, bool asSpectator)
        {
            // The password, room to leave and spectator flag are dropped here.
            Id = id;
        }

        public object Id { get; private set; }
    }

    public class LeaveRoomRequest : IRequest
    {
        public LeaveRoomRequest(Room room) { Room = room; }
        public Room Room { get; private set; }
    }

    public class PlayerToSpectatorRequest : IRequest
    {
        public PlayerToSpectatorRequest(Room room) { }
    }

    public class SpectatorToPlayerRequest : IRequest
    {
        public SpectatorToPlayerRequest(Room room) { }
    }
}
