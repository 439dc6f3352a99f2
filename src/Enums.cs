/// <summary>
/// The state of the current game (GameMgr.curGameMode).
/// </summary>
public enum GameType
{
    New,
    Reset,
    Guide,
    matching,
    seeing,
    Competition,
}

/// <summary>
/// The kind of match (GameMgr.currentMode). A map id of 1000 is a versus match.
/// </summary>
public enum BattleType
{
    VersusMode,
    MeleeMode,
    EndlessMode,
    GoldMode,
    CartoonMode,
    Galaxy,
}

/// <summary>
/// Modes compared with GameMgr's curGameMode (a GameType) and currentMode (a BattleType).
/// </summary>
public static class GameMode
{
    public const GameType Competition = GameType.Competition;
    public const BattleType Galaxy = BattleType.Galaxy;
}

public enum PlayerType
{
    Neutral,
    Friend,
    Enemy,
}

public enum TargetPlayerType
{
    Neutral,
    Friend,
    Enemy,
}

/// <summary>
/// The property a G2CNotifyEntityInfo changes (byIndex). The values the server sends are
/// Protocol's EnumUpdateAvatarType: CellOwner 101, CellNum 102, CellShield 107.
/// </summary>
public enum CellProperty
{
    OwnerId = Protocol.EnumUpdateAvatarType.UpdateAvatarType_CellOwner,
    CurPower = Protocol.EnumUpdateAvatarType.UpdateAvatarType_CellNum,
    Shield = Protocol.EnumUpdateAvatarType.UpdateAvatarType_CellShield,
    MotorState = 108,
    TransitionId,
    CurPosID,
    PassID,
    CellType,
}

/// <summary>
/// What a G2CNotifyEntityInfo is bound to (byType): Protocol's EntityType.
/// </summary>
public enum BindType
{
    Cell = Protocol.EntityType.EntityType_Cell,
    Room = Protocol.EntityType.EntityType_Room,
}

public enum ItemState
{
    Used,
    Have,
}

/// <summary>
/// How far a constellation of the galaxy map is lit.
/// </summary>
public enum GalaxyType
{
    NotBright,
    Brighting,
    Bright,
}

/// <summary>
/// C2GRequestEnterSimpleScene.byHandleType: Protocol's eHandleSimpleSceneType.
/// </summary>
public enum RoomHandleType
{
    eRoomQuit = Protocol.eHandleSimpleSceneType.HandleSimpleSceneType_Leave,
}

public delegate void TimerCallBack(params object[] args);

public delegate void EndBackCallBack();

