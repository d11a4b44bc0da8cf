/*
 * Declares the game's enums, each with explicit underlying values so that a value stored as an int
 * or byte maps back to the same member. Some are byte-backed and others int-backed.
 */
using System;

public enum ConnectionState : int
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4
}

public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,
    /// <summary>
    /// None sits at the top of the byte range, well apart from the sequential values above it.
    /// </summary>
    None = 255
}

public enum GameMode : int
{
    DM = 0,
    TM = 1,
    EX = 2
}

public enum JoinMode : byte
{
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3
}

internal enum JoinType : int
{
    CreateRoom = 0,
    JoinRoom = 1,
    JoinRandomRoom = 2,
    JoinOrCreateRoom = 3
}

public enum LobbyType : byte
{
    Default = 0,
    /// <summary>
    /// No member has the value 1, so casting 1 to LobbyType yields an unnamed value.
    /// </summary>
    SqlLobby = 2,
    AsyncRandomLobby = 3
}

public enum Map : int
{
    BedRock = 0,
    Springfield = 1,
    Gotham = 2,
    SouthPark = 3
}

public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2
}

public enum OnSerializeRigidBody : int
{
    OnlyVelocity = 0,
    OnlyAngularVelocity = 1,
    All = 2
}

public enum OnSerializeTransform : int
{
    OnlyPosition = 0,
    OnlyRotation = 1,
    OnlyScale = 2,
    PositionAndRotation = 3,
    All = 4
}

public enum OwnershipOption : int
{
    Fixed = 0,
    Takeover = 1,
    Request = 2
}

public enum PhotonLogLevel : int
{
    ErrorsOnly = 0,
    Informational = 1,
    Full = 2
}

/// <summary>
/// Flags marks this as a bit set: Game is bit 0, Actor is bit 1, and GameAndActor is their
/// combination, 1 | 2 = 3.
/// </summary>
[Flags]
public enum PropertyTypeFlag : byte
{
    None = 0,
    Game = 1,
    Actor = 2,
    GameAndActor = 3
}

public enum ReceiverGroup : byte
{
    Others = 0,
    All = 1,
    MasterClient = 2
}

public enum ServerConnection : int
{
    MasterServer = 0,
    GameServer = 1,
    NameServer = 2
}

public enum ViewSynchronization : int
{
    Off = 0,
    ReliableDeltaCompressed = 1,
    Unreliable = 2,
    UnreliableOnChange = 3
}
