// Stand-in for the Sfs2X entities (Room, User, room manager), written for this project from the game's calls, not the vendor's code.
using System.Collections.Generic;

namespace Sfs2X.Entities
{
    /// <summary>
    /// In Sfs2X, Room is an interface that SFSRoom implements, but here it is a class with only an
    /// id, a name and a joined flag.
    /// </summary>
    public class Room
    {
        public Room(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public bool IsJoined { get; set; }
    }

    public class User
    {
        public User(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
    }
}

namespace Sfs2X.Entities.Managers
{
    public interface IRoomManager
    {
        Room GetRoomById(int id);
        Room GetRoomByName(string name);
    }

    internal class RoomManager : IRoomManager
    {
        public readonly List<Room> Rooms = new List<Room>();

        public void Add(Room room)
        {
            Rooms.RemoveAll(r => r.Id == room.Id);
            Rooms.Add(room);
        }

        public Room GetRoomById(int id)
        {
            return Rooms.Find(r => r.Id == id);
        }

        public Room GetRoomByName(string name)
        {
            return Rooms.Find(r => r.Name == name);
        }
    }
}
