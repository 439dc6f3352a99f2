namespace Protocol {
	
	#region Enum ChatChannelType
	
	public enum ChatChannelType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		ChatChannel_Scene = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		ChatChannel_Private = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		ChatChannel_Friend = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		ChatChannel_Team = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		ChatChannel_World = 4,
		[global::System.Xml.Serialization.XmlEnum("20")]
		ChatChannel_GM = 20,
	}
	
	#endregion
	
	#region Enum EntityCellType
	
	public enum EntityCellType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		EntityCellType_Move = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		EntityCellType_Small = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		EntityCellType_Middle = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		EntityCellType_Big = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		EntityCellType_Base = 4,
		[global::System.Xml.Serialization.XmlEnum("5")]
		EntityCellType_Home = 5,
	}
	
	#endregion
	
	#region Enum EntityType
	
	public enum EntityType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		EntityType_None = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		EntityType_Player = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		EntityType_NonPlayer = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		EntityType_OfflinePlayer = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		EntityType_Cell = 4,
		[global::System.Xml.Serialization.XmlEnum("5")]
		EntityType_Room = 5,
	}
	
	#endregion
	
	#region Enum EnumDataHandleType
	
	public enum EnumDataHandleType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		EnumDataHandleType_Add = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		EnumDataHandleType_Delete = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		EnumDataHandleType_Update = 2,
	}
	
	#endregion
	
	#region Enum EnumLoginResult
	
	public enum EnumLoginResult {
		[global::System.Xml.Serialization.XmlEnum("1001")]
		EnumLoginResult_Succeed = 1001,
		[global::System.Xml.Serialization.XmlEnum("1002")]
		EnumLoginResult_UserNotExist = 1002,
		[global::System.Xml.Serialization.XmlEnum("1003")]
		EnumLoginResult_PwdWrong = 1003,
		[global::System.Xml.Serialization.XmlEnum("1004")]
		EnumLoginResult_AlreadyConn = 1004,
		[global::System.Xml.Serialization.XmlEnum("1005")]
		EnumLoginResult_QueryFailed = 1005,
		[global::System.Xml.Serialization.XmlEnum("1006")]
		EnumLoginResult_NotFindGameServer = 1006,
		[global::System.Xml.Serialization.XmlEnum("1007")]
		EnumClientCheckResult_Success = 1007,
		[global::System.Xml.Serialization.XmlEnum("1008")]
		EnumClientCheckResult_Relogin = 1008,
		[global::System.Xml.Serialization.XmlEnum("1009")]
		EnumClientCheckResult_WaitSaveData = 1009,
		[global::System.Xml.Serialization.XmlEnum("1010")]
		EnumCreateAccountResult_Success = 1010,
		[global::System.Xml.Serialization.XmlEnum("1011")]
		EnumCreateAccountResult_AlreadyExist = 1011,
		[global::System.Xml.Serialization.XmlEnum("1012")]
		EnumCreateAccountResult_Failed = 1012,
		[global::System.Xml.Serialization.XmlEnum("1013")]
		EnumQueryRoleResult_Succeed = 1013,
		[global::System.Xml.Serialization.XmlEnum("1014")]
		EnumQueryRoleResult_NotFound = 1014,
		[global::System.Xml.Serialization.XmlEnum("1015")]
		EnumSelectGameServerResult_Succeed = 1015,
		[global::System.Xml.Serialization.XmlEnum("1016")]
		EnumSelectGameServerResult_Failed = 1016,
		[global::System.Xml.Serialization.XmlEnum("1017")]
		EnumQueryPlayerInfoResult_Succeed = 1017,
		[global::System.Xml.Serialization.XmlEnum("1018")]
		EnumQueryPlayerInfoResult_Create = 1018,
		[global::System.Xml.Serialization.XmlEnum("1019")]
		EnumQueryPlayerInfoResult_Failed = 1019,
		[global::System.Xml.Serialization.XmlEnum("1020")]
		EnumCreateResult_Success = 1020,
		[global::System.Xml.Serialization.XmlEnum("1021")]
		EnumCreateResult_Fail = 1021,
		[global::System.Xml.Serialization.XmlEnum("1022")]
		EnumRoleCheckResult_Exception = 1022,
		[global::System.Xml.Serialization.XmlEnum("1023")]
		EnumRoleCheckResult_Exist = 1023,
		[global::System.Xml.Serialization.XmlEnum("1024")]
		EnumRoleCheckResult_None = 1024,
		[global::System.Xml.Serialization.XmlEnum("1025")]
		EnumCreateRoleResult_Exception = 1025,
		[global::System.Xml.Serialization.XmlEnum("1026")]
		EnumCreateRoleResult_Success = 1026,
		[global::System.Xml.Serialization.XmlEnum("1027")]
		EnumCreateRoleResult_BeOccupied = 1027,
		[global::System.Xml.Serialization.XmlEnum("1028")]
		EnumCreateRoleResult_OverNum = 1028,
		[global::System.Xml.Serialization.XmlEnum("1029")]
		EnumCreateRoleResult_JobAlreadyExist = 1029,
		[global::System.Xml.Serialization.XmlEnum("1030")]
		EnumDeleteRoleResult_Exception = 1030,
		[global::System.Xml.Serialization.XmlEnum("1031")]
		EnumDeleteRoleResult_Success = 1031,
		[global::System.Xml.Serialization.XmlEnum("1032")]
		EnumDeleteRoleResult_Fail = 1032,
		[global::System.Xml.Serialization.XmlEnum("1033")]
		EnumSaveRoleInfoResult_Success = 1033,
		[global::System.Xml.Serialization.XmlEnum("1034")]
		EnumSaveRoleInfoResult_Failed = 1034,
		[global::System.Xml.Serialization.XmlEnum("1035")]
		EnumQueryRoleAvatarResult_Exception = 1035,
		[global::System.Xml.Serialization.XmlEnum("1036")]
		EnumQueryRoleAvatarResult_Success = 1036,
		[global::System.Xml.Serialization.XmlEnum("1037")]
		EnumSetUserResult_Success = 1037,
		[global::System.Xml.Serialization.XmlEnum("1038")]
		EnumSetUserResult_Failed = 1038,
		[global::System.Xml.Serialization.XmlEnum("1039")]
		EnumSetUserResult_BeOccupied = 1039,
		[global::System.Xml.Serialization.XmlEnum("1040")]
		EnumSetUserResult_TooLong = 1040,
		[global::System.Xml.Serialization.XmlEnum("1041")]
		EnumDisconnectBack_Success = 1041,
		[global::System.Xml.Serialization.XmlEnum("1042")]
		EnumDisconnectBack_TimeOut = 1042,
		[global::System.Xml.Serialization.XmlEnum("1043")]
		EnumLoginResult_PwdExpired = 1043,
		[global::System.Xml.Serialization.XmlEnum("1044")]
		EnumLoginResult_ServerBusy = 1044,
		[global::System.Xml.Serialization.XmlEnum("1045")]
		EnumUpdateMailResult_Success = 1045,
		[global::System.Xml.Serialization.XmlEnum("1046")]
		EnumUpdateMailResult_Failed = 1046,
		[global::System.Xml.Serialization.XmlEnum("1047")]
		EnumDeleteMailResult_Success = 1047,
		[global::System.Xml.Serialization.XmlEnum("1048")]
		EnumDeleteMailResult_Failed = 1048,
		[global::System.Xml.Serialization.XmlEnum("1049")]
		EnumInsertMailResult_Success = 1049,
		[global::System.Xml.Serialization.XmlEnum("1050")]
		EnumInsertMailResult_Failed = 1050,
		[global::System.Xml.Serialization.XmlEnum("1051")]
		EnumQueryMailResult_Success = 1051,
		[global::System.Xml.Serialization.XmlEnum("1052")]
		EnumQueryMailResult_Failed = 1052,
		[global::System.Xml.Serialization.XmlEnum("1053")]
		EnumResult_DBQueryFailed = 1053,
	}
	
	
	#endregion
	
	#region Enum EnumProtocolResult
	
	public enum EnumProtocolResult {
		[global::System.Xml.Serialization.XmlEnum("0")]
		EnumProtocolResult_Success = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		EnumProtocolResult_ServerSystemBug = 1,
		[global::System.Xml.Serialization.XmlEnum("100")]
		EnumProtocolResult_FragmentStart = 100,
		[global::System.Xml.Serialization.XmlEnum("101")]
		EnumProtocolResult_FragmentNotEnought = 101,
		[global::System.Xml.Serialization.XmlEnum("109")]
		EnumProtocolResult_FragmentEng = 109,
		[global::System.Xml.Serialization.XmlEnum("110")]
		EnumProtocolResult_BoxStart = 110,
		[global::System.Xml.Serialization.XmlEnum("111")]
		EnumProtocolResult_Box_EquipFull = 111,
		[global::System.Xml.Serialization.XmlEnum("112")]
		EnumProtocolResult_Box_MaterialFull = 112,
		[global::System.Xml.Serialization.XmlEnum("113")]
		EnumProtocolResult_Box_PetConsumeFull = 113,
		[global::System.Xml.Serialization.XmlEnum("114")]
		EnumProtocolResult_Box_MountsConsumeFull = 114,
		[global::System.Xml.Serialization.XmlEnum("115")]
		EnumProtocolResult_Box_EquipNotEnoughForTenBox = 115,
		[global::System.Xml.Serialization.XmlEnum("129")]
		EnumProtocolResult_BoxEng = 129,
	}
	
	#endregion
	
	#region Enum EnumUpdateAvatarType
	
	public enum EnumUpdateAvatarType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		UpdateAvatarType_Level = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		UpdateAvatarType_PlayerSex = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		UpdateAvatarType_Exp = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		UpdateAvatarType_ExpDayMax = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		UpdateAvatarType_ExpDay = 4,
		[global::System.Xml.Serialization.XmlEnum("5")]
		UpdateAvatarType_GoldCoin = 5,
		[global::System.Xml.Serialization.XmlEnum("6")]
		UpdateAvatarType_Diamond = 6,
		[global::System.Xml.Serialization.XmlEnum("7")]
		UpdateAvatarType_GameDiamond = 7,
		[global::System.Xml.Serialization.XmlEnum("8")]
		UpdateAvatarType_ExtendBagNum = 8,
		[global::System.Xml.Serialization.XmlEnum("9")]
		UpdateAvatarType_ResetPlayerCD = 9,
		[global::System.Xml.Serialization.XmlEnum("10")]
		UpdateAvatarType_NextCupAwardTime = 10,
		[global::System.Xml.Serialization.XmlEnum("11")]
		UpdateAvatarType_CupNum = 11,
		[global::System.Xml.Serialization.XmlEnum("12")]
		UpdateAvatarType_CupWeekNum = 12,
		[global::System.Xml.Serialization.XmlEnum("13")]
		UpdateAvatarType_RoomId = 13,
		[global::System.Xml.Serialization.XmlEnum("14")]
		UpdateAvatarType_HeadId = 14,
		[global::System.Xml.Serialization.XmlEnum("15")]
		UpdateAvatarType_ClothesId = 15,
		[global::System.Xml.Serialization.XmlEnum("16")]
		UpdateAvatarType_WeaponId = 16,
		[global::System.Xml.Serialization.XmlEnum("17")]
		UpdateAvatarType_GuideCount = 17,
		[global::System.Xml.Serialization.XmlEnum("100")]
		UpdateAvatarType_CellBegin = 100,
		[global::System.Xml.Serialization.XmlEnum("101")]
		UpdateAvatarType_CellOwner = 101,
		[global::System.Xml.Serialization.XmlEnum("102")]
		UpdateAvatarType_CellNum = 102,
		[global::System.Xml.Serialization.XmlEnum("103")]
		UpdateAvatarType_CellPosx = 103,
		[global::System.Xml.Serialization.XmlEnum("104")]
		UpdateAvatarType_CellPosy = 104,
		[global::System.Xml.Serialization.XmlEnum("105")]
		UpdateAvatarType_CellDestPosx = 105,
		[global::System.Xml.Serialization.XmlEnum("106")]
		UpdateAvatarType_CellDestPosy = 106,
		[global::System.Xml.Serialization.XmlEnum("107")]
		UpdateAvatarType_CellShield = 107,
		[global::System.Xml.Serialization.XmlEnum("120")]
		UpdateAvatarType_RoomBegin = 120,
		[global::System.Xml.Serialization.XmlEnum("121")]
		UpdateAvatarType_RoomCreateTime = 121,
		[global::System.Xml.Serialization.XmlEnum("122")]
		UpdateAvatarType_RoomMode = 122,
	}
	
	#endregion
	
	#region Enum MsgEnum
	
	public enum MsgEnum {
		[global::System.Xml.Serialization.XmlEnum("1001")]
		CLIENT_AND_LOGIN_HEART_BEAT = 1001,
		[global::System.Xml.Serialization.XmlEnum("1002")]
		LOGIN_ACK_CLIENT_HEART_BEAT = 1002,
		[global::System.Xml.Serialization.XmlEnum("1003")]
		CLIENT_REQUEST_LOGIN_GAME_LIST = 1003,
		[global::System.Xml.Serialization.XmlEnum("1004")]
		LOGIN_ACK_CLIENT_GAME_LIST = 1004,
		[global::System.Xml.Serialization.XmlEnum("1005")]
		CLIENT_REQUEST_LOGIN_CREATE_ACCOUNT = 1005,
		[global::System.Xml.Serialization.XmlEnum("1006")]
		LOGIN_ACK_CLIENT_CREATE_ACCOUNT = 1006,
		[global::System.Xml.Serialization.XmlEnum("1007")]
		CLIENT_REQUEST_LOGIN_GUEST_LOGIN = 1007,
		[global::System.Xml.Serialization.XmlEnum("1008")]
		LOGIN_ACK_CLIENT_GUEST_LOGIN_RESULT = 1008,
		[global::System.Xml.Serialization.XmlEnum("1009")]
		CLIENT_NOTIFY_LOGIN_VERSION_ID = 1009,
		[global::System.Xml.Serialization.XmlEnum("1010")]
		LOGIN_ACK_CLIENT_CHECK_VERSION_RESULT = 1010,
		[global::System.Xml.Serialization.XmlEnum("1011")]
		CLIENT_REQUEST_LOGIN_TELVINIA_LOGIN = 1011,
		[global::System.Xml.Serialization.XmlEnum("1012")]
		LOGIN_ACK_CLIENT_GUEST_TELVINIA_RESULT = 1012,
		[global::System.Xml.Serialization.XmlEnum("1013")]
		CLIENT_REQUEST_LOGIN_ENTER = 1013,
		[global::System.Xml.Serialization.XmlEnum("1014")]
		LOGIN_ACK_CLIENT_ENTER_RESULT = 1014,
		[global::System.Xml.Serialization.XmlEnum("1015")]
		LOGIN_SEND_CLIENT_AVATAR_INFO = 1015,
		[global::System.Xml.Serialization.XmlEnum("1016")]
		LOGIN_NOTIFY_CLIENT_AVATAR_INFO = 1016,
		[global::System.Xml.Serialization.XmlEnum("1017")]
		CLIENT_REQUEST_LOGIN_SET_NAME = 1017,
		[global::System.Xml.Serialization.XmlEnum("1018")]
		LOGIN_ACK_CLIENT_SET_NAME_RESULT = 1018,
		[global::System.Xml.Serialization.XmlEnum("1019")]
		CLIENT_REQUEST_LOGIN_HANDLE_ROOM = 1019,
		[global::System.Xml.Serialization.XmlEnum("1020")]
		LOGIN_ACK_CLIENT_HANDLE_ROOM_RESULT = 1020,
		[global::System.Xml.Serialization.XmlEnum("1021")]
		LOGIN_NOTIFY_CLIENT_ENTER_ROOM = 1021,
		[global::System.Xml.Serialization.XmlEnum("1022")]
		CLIENT_REQUEST_LOGIN_RANKLIST = 1022,
		[global::System.Xml.Serialization.XmlEnum("1023")]
		LOGIN_ACK_CLIENT_RANKLIST_RESULT = 1023,
		[global::System.Xml.Serialization.XmlEnum("1024")]
		LOGIN_SEND_CLIENT_ITEM_INFO = 1024,
		[global::System.Xml.Serialization.XmlEnum("1025")]
		LOGIN_NOTIFY_CLIENT_UPDATE_ITEM = 1025,
		[global::System.Xml.Serialization.XmlEnum("1026")]
		CLIENT_REQUEST_LOGIN_MOVE_ITEM = 1026,
		[global::System.Xml.Serialization.XmlEnum("1027")]
		LOGIN_ACK_CLIENT_MOVE_ITEM_RESULT = 1027,
		[global::System.Xml.Serialization.XmlEnum("1028")]
		CLIENT_REQUEST_LOGIN_HANDLE_SHOP = 1028,
		[global::System.Xml.Serialization.XmlEnum("1029")]
		LOGIN_ACK_CLIENT_HANDLE_SHOP_RESULT = 1029,
		[global::System.Xml.Serialization.XmlEnum("1030")]
		CLIENT_REQUEST_LOGIN_QUERY_SHARE = 1030,
		[global::System.Xml.Serialization.XmlEnum("1031")]
		LOGIN_ACK_CLIENT_QUERY_SHARE_RESULT = 1031,
		[global::System.Xml.Serialization.XmlEnum("1032")]
		CLIENT_REQUEST_LOGIN_HANDLE_HEAD = 1032,
		[global::System.Xml.Serialization.XmlEnum("1033")]
		LOGIN_ACK_CLIENT_HEAD_RESULT = 1033,
		[global::System.Xml.Serialization.XmlEnum("1034")]
		LOGIN_ACK_CLIENT_DISCONNECT = 1034,
		[global::System.Xml.Serialization.XmlEnum("1035")]
		LOGIN_SEND_CLIENT_ATTR_INFO = 1035,
		[global::System.Xml.Serialization.XmlEnum("1036")]
		CLIENT_REQUEST_LOGIN_EQUIP_STRENGTHEN = 1036,
		[global::System.Xml.Serialization.XmlEnum("1037")]
		LOGIN_ACK_CLIENT_EQUIP_STRENGTHEN = 1037,
		[global::System.Xml.Serialization.XmlEnum("1038")]
		CLIENT_NOTIFY_LOGIN_GUIDE_OVER = 1038,
		[global::System.Xml.Serialization.XmlEnum("1039")]
		LOGIN_ACK_CLIENT_RANK_INFO = 1039,
		[global::System.Xml.Serialization.XmlEnum("1040")]
		CLIENT_REQUEST_LOGIN_BUYITEM_IOS = 1040,
		[global::System.Xml.Serialization.XmlEnum("1041")]
		LOGIN_ACK_CLIENT_VERIFYIOSPAY_RESOULT = 1041,
		[global::System.Xml.Serialization.XmlEnum("3001")]
		CLIENT_AND_GAME_HEART_BEAT = 3001,
		[global::System.Xml.Serialization.XmlEnum("3002")]
		GAME_ACK_CLIENT_HEART_BEAT = 3002,
		[global::System.Xml.Serialization.XmlEnum("3029")]
		GAME_NOTIFY_CLIENT_UPDATE_AVATAR_INFO = 3029,
		[global::System.Xml.Serialization.XmlEnum("3051")]
		CLIENT_REQUEST_ENTER_SIMPLE_SCENE = 3051,
		[global::System.Xml.Serialization.XmlEnum("3052")]
		GAME_ACK_CLIENT_ENTER_SIMPLE_SCENE = 3052,
		[global::System.Xml.Serialization.XmlEnum("3054")]
		GAME_ACK_HANDLE_SIMPLE_SCENE_RESULT = 3054,
		[global::System.Xml.Serialization.XmlEnum("3055")]
		GAME_NOTIFY_CLIENT_ENTITY_INFO = 3055,
		[global::System.Xml.Serialization.XmlEnum("3056")]
		GAME_NOTIFY_CLIENT_ENTITY_LEAVE_SCENE = 3056,
		[global::System.Xml.Serialization.XmlEnum("3057")]
		GAME_NOTIFY_CLIENT_ENTITY_ENTER_SCENE = 3057,
		[global::System.Xml.Serialization.XmlEnum("3058")]
		CLIENT_REQUEST_INVADE_CELL = 3058,
		[global::System.Xml.Serialization.XmlEnum("3059")]
		GAME_ACK_CLIENT_INVADE_CELL = 3059,
		[global::System.Xml.Serialization.XmlEnum("3060")]
		CLIENT_REQUEST_RANK_INFO = 3060,
		[global::System.Xml.Serialization.XmlEnum("3061")]
		GAME_ACK_CLIENT_RANK_INFO = 3061,
		[global::System.Xml.Serialization.XmlEnum("3062")]
		GAME_ACK_CLIENT_DIE_INFO = 3062,
		[global::System.Xml.Serialization.XmlEnum("3063")]
		GAME_ACK_CLIENT_ELIMINATE = 3063,
		[global::System.Xml.Serialization.XmlEnum("3064")]
		CLIENT_REQUEST_CHAT = 3064,
		[global::System.Xml.Serialization.XmlEnum("3065")]
		GAME_ACK_CLIENT_CHAT = 3065,
		[global::System.Xml.Serialization.XmlEnum("3066")]
		CLIENT_REQUEST_GAME_ALL_RANKLIST = 3066,
		[global::System.Xml.Serialization.XmlEnum("3067")]
		GAME_ACK_CLIENT_ALL_RANKLIST_RESULT = 3067,
		[global::System.Xml.Serialization.XmlEnum("3068")]
		CLIENT_REQUEST_GM_CMD = 3068,
		[global::System.Xml.Serialization.XmlEnum("3069")]
		GAME_ACK_GM_CMD = 3069,
		[global::System.Xml.Serialization.XmlEnum("3087")]
		GAME_ACK_CLIENT_DISCONNECT = 3087,
		[global::System.Xml.Serialization.XmlEnum("3088")]
		GAME_SEND_CLIENT_ATTR_INFO = 3088,
		[global::System.Xml.Serialization.XmlEnum("20001")]
		CLIENT_AND_RELATION_HEART_BEAT = 20001,
		[global::System.Xml.Serialization.XmlEnum("20002")]
		RELATION_ACK_CLIENT_HEART_BEAT = 20002,
		[global::System.Xml.Serialization.XmlEnum("20003")]
		RELATION_ACK_CLIENT_DISCONNECT = 20003,
		[global::System.Xml.Serialization.XmlEnum("20004")]
		CLIENT_REQUEST_RELATION_ENTER = 20004,
		[global::System.Xml.Serialization.XmlEnum("20005")]
		RELATION_ACK_CLIENT_ENTER_RESULT = 20005,
		[global::System.Xml.Serialization.XmlEnum("20006")]
		RELATION_SEND_CLIENT_PLAYER_INFO = 20006,
		[global::System.Xml.Serialization.XmlEnum("20007")]
		RELATION_SEND_CLIENT_RELATION_INFO = 20007,
		[global::System.Xml.Serialization.XmlEnum("20008")]
		RELATION_SEND_CLIENT_MESSAGE_INFO = 20008,
		[global::System.Xml.Serialization.XmlEnum("20009")]
		RELATION_NOTIFY_CLIENT_MESSAGE_INFO = 20009,
		[global::System.Xml.Serialization.XmlEnum("20010")]
		RELATION_NOTIFY_CLIENT_PERSION_INFO = 20010,
		[global::System.Xml.Serialization.XmlEnum("20011")]
		CLIENT_REQUEST_RELATION_UPDATE_INFO = 20011,
		[global::System.Xml.Serialization.XmlEnum("20012")]
		RELATION_NOTIFY_CLIENT_UPDATE_INFO = 20012,
		[global::System.Xml.Serialization.XmlEnum("20013")]
		CLIENT_REQUEST_RELATION_SEND_MESSAGE = 20013,
		[global::System.Xml.Serialization.XmlEnum("20014")]
		RELATION_ACK_CLIENT_SEND_MESSAGE_RESULT = 20014,
		[global::System.Xml.Serialization.XmlEnum("20015")]
		CLIENT_REQUEST_RELATION_NEIGHBOUR = 20015,
		[global::System.Xml.Serialization.XmlEnum("20016")]
		RELATION_ACK_CLIENT_NEIGHBOUR_RESULT = 20016,
		[global::System.Xml.Serialization.XmlEnum("20017")]
		CLIENT_REQUEST_RELATION_HANDLE_RELATION = 20017,
		[global::System.Xml.Serialization.XmlEnum("20018")]
		RELATION_ACK_CLIENT_HANDLE_RELATION_RESULT = 20018,
		[global::System.Xml.Serialization.XmlEnum("20019")]
		CLIENT_REQUEST_RELATION_RECOMMEND = 20019,
		[global::System.Xml.Serialization.XmlEnum("20020")]
		RELATION_ACK_CLIENT_RECOMMEND_RESULT = 20020,
		[global::System.Xml.Serialization.XmlEnum("20021")]
		CLIENT_REQUEST_RELATION_SEEKBYNAME = 20021,
		[global::System.Xml.Serialization.XmlEnum("20022")]
		RELATION_ACK_CLIENT_SEEKBYNAME_RESULT = 20022,
		[global::System.Xml.Serialization.XmlEnum("20023")]
		CLIENT_REQUEST_RELATION_SEEKBYID = 20023,
		[global::System.Xml.Serialization.XmlEnum("20024")]
		RELATION_ACK_CLIENT_SEEKBYID_RESULT = 20024,
		[global::System.Xml.Serialization.XmlEnum("20025")]
		CLIENT_REQUEST_RELATION_MESSAGE_PAGE = 20025,
		[global::System.Xml.Serialization.XmlEnum("20026")]
		RELATION_ACK_CLIENT_MESSAGE_PAGE_RESULT = 20026,
		[global::System.Xml.Serialization.XmlEnum("20027")]
		CLIENT_REQUEST_RELATION_RELATION_PAGE = 20027,
		[global::System.Xml.Serialization.XmlEnum("20028")]
		RELATION_ACK_CLIENT_RELATION_PAGE_RESULT = 20028,
		[global::System.Xml.Serialization.XmlEnum("20029")]
		CLIENT_REQUEST_RELATION_CREATE_ROOM = 20029,
		[global::System.Xml.Serialization.XmlEnum("20030")]
		RELATION_ACK_CLIENT_CREATE_ROOM_RESULT = 20030,
		[global::System.Xml.Serialization.XmlEnum("20031")]
		CLIENT_REQUEST_RELATION_DESTORY_ROOM = 20031,
		[global::System.Xml.Serialization.XmlEnum("20032")]
		RELATION_ACK_CLIENT_DESTORY_ROOM_RESULT = 20032,
		[global::System.Xml.Serialization.XmlEnum("20033")]
		CLIENT_REQUEST_RELATION_ADD_ROOM_MEMBERS = 20033,
		[global::System.Xml.Serialization.XmlEnum("20034")]
		RELATION_ACK_CLIENT_ADD_ROOM_MEMBERS_RESULT = 20034,
		[global::System.Xml.Serialization.XmlEnum("20035")]
		CLIENT_REQUEST_RELATION_REMOVE_ROOM_MEMBERS = 20035,
		[global::System.Xml.Serialization.XmlEnum("20036")]
		RELATION_ACK_CLIENT_REMOVE_ROOM_MEMBERS_RESULT = 20036,
		[global::System.Xml.Serialization.XmlEnum("20037")]
		RELATION_NOTIFY_CLIENT_PLAYER_LEAVE_ROOM = 20037,
		[global::System.Xml.Serialization.XmlEnum("20038")]
		RELATION_NOTIFY_CLIENT_PLAYER_ENTER_ROOM = 20038,
		[global::System.Xml.Serialization.XmlEnum("20039")]
		CLIENT_REQUEST_RELATION_ROOM_MESSAGE = 20039,
		[global::System.Xml.Serialization.XmlEnum("20040")]
		RELATION_ACK_CLIENT_ROOM_MESSAGE = 20040,
		[global::System.Xml.Serialization.XmlEnum("20041")]
		CLIENT_REQUEST_RELATION_CHATROOM_INFO = 20041,
		[global::System.Xml.Serialization.XmlEnum("20042")]
		RELATION_ACK_CLIENT_CHATROOM_INFO_RESULT = 20042,
		[global::System.Xml.Serialization.XmlEnum("20043")]
		CLIENT_REQUEST_RELATION_UPDATE_LONGLAT = 20043,
		[global::System.Xml.Serialization.XmlEnum("20044")]
		RELATION_ACK_CLIENT_UPDATE_LONGLAT_RESULT = 20044,
		[global::System.Xml.Serialization.XmlEnum("20045")]
		CLIENT_REQUEST_RELATION_CREATE_TEAM = 20045,
		[global::System.Xml.Serialization.XmlEnum("20046")]
		RELATION_ACK_CLIENT_CREATE_TEAM_RESULT = 20046,
		[global::System.Xml.Serialization.XmlEnum("20047")]
		CLIENT_REQUEST_RELATION_DESTORY_TEAM = 20047,
		[global::System.Xml.Serialization.XmlEnum("20048")]
		RELATION_ACK_CLIENT_DESTORY_TEAM_RESULT = 20048,
		[global::System.Xml.Serialization.XmlEnum("20049")]
		CLIENT_REQUEST_RELATION_ADD_TEAM_MEMBERS = 20049,
		[global::System.Xml.Serialization.XmlEnum("20050")]
		RELATION_ACK_CLIENT_ADD_TEAM_MEMBERS_RESULT = 20050,
		[global::System.Xml.Serialization.XmlEnum("20051")]
		CLIENT_REQUEST_RELATION_REMOVE_TEAM_MEMBERS = 20051,
		[global::System.Xml.Serialization.XmlEnum("20052")]
		RELATION_ACK_CLIENT_REMOVE_TEAM_MEMBERS_RESULT = 20052,
		[global::System.Xml.Serialization.XmlEnum("20053")]
		RELATION_NOTIFY_CLIENT_PLAYER_LEAVE_TEAM = 20053,
		[global::System.Xml.Serialization.XmlEnum("20054")]
		RELATION_NOTIFY_CLIENT_PLAYER_ENTER_TEAM = 20054,
		[global::System.Xml.Serialization.XmlEnum("20055")]
		RELATION_NOTIFY_CLIENT_PLAYER_TEAM_INVITE = 20055,
		[global::System.Xml.Serialization.XmlEnum("20056")]
		CLIENT_ACK_RELATION_TEAM_INVITE = 20056,
		[global::System.Xml.Serialization.XmlEnum("20057")]
		RELATION_NOTIFY_CLIENT_JOIN_RESULT = 20057,
		[global::System.Xml.Serialization.XmlEnum("20058")]
		CLIENT_REQUEST_RELATION_TEAM_MESSAGE = 20058,
		[global::System.Xml.Serialization.XmlEnum("20059")]
		RELATION_NOTIFY_CLIENT_TEAM_MESSAGE = 20059,
		[global::System.Xml.Serialization.XmlEnum("20060")]
		RELATION_NOTIFY_CLIENT_TEAM_MEMBER_UPDATE = 20060,
		[global::System.Xml.Serialization.XmlEnum("20061")]
		CLIENT_REQUEST_RELATION_CREATE_TEAM_BATTLE = 20061,
		[global::System.Xml.Serialization.XmlEnum("20062")]
		RELATION_ACK_CLIENT_CREATE_TEAM_BATTLE_RESULT = 20062,
	}
	
	#endregion
	
	#region Enum eHandleSimpleSceneResult
	
	public enum eHandleSimpleSceneResult {
		[global::System.Xml.Serialization.XmlEnum("0")]
		HandleSimpleSceneResult_Success = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		HandleSimpleSceneResult_DataErr = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		HandleSimpleSceneResult_ParamErr = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		HandleSimpleSceneResult_NoScene = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		HandleSimpleSceneResult_NoPlayer = 4,
		[global::System.Xml.Serialization.XmlEnum("5")]
		HandleSimpleSceneResult_ExistPlayer = 5,
		[global::System.Xml.Serialization.XmlEnum("6")]
		HandleSimpleSceneResult_NotInScene = 6,
		[global::System.Xml.Serialization.XmlEnum("7")]
		HandleSimpleSceneResult_NotRight = 7,
		[global::System.Xml.Serialization.XmlEnum("8")]
		HandleSimpleSceneResult_NoMoney = 8,
		[global::System.Xml.Serialization.XmlEnum("9")]
		HandleSimpleSceneResult_PlayerNoOnline = 9,
		[global::System.Xml.Serialization.XmlEnum("10")]
		HandleSimpleSceneResult_MaxPlayerLimit = 10,
		[global::System.Xml.Serialization.XmlEnum("11")]
		HandleSimpleSceneResult_Block = 11,
		[global::System.Xml.Serialization.XmlEnum("12")]
		HandleSimpleSceneResult_NoCell = 12,
		[global::System.Xml.Serialization.XmlEnum("13")]
		HandleSimpleSceneResult_SelfCell = 13,
		[global::System.Xml.Serialization.XmlEnum("14")]
		HandleSimpleSceneResult_NoSelfCell = 14,
		[global::System.Xml.Serialization.XmlEnum("15")]
		HandleSimpleSceneResult_CellTypeErr = 15,
		[global::System.Xml.Serialization.XmlEnum("16")]
		HandleSimpleSceneResult_PosErr = 16,
		[global::System.Xml.Serialization.XmlEnum("17")]
		HandleSimpleSceneResult_NoBegin = 17,
		[global::System.Xml.Serialization.XmlEnum("18")]
		HandleSimpleSceneResult_SameTeam = 18,
		[global::System.Xml.Serialization.XmlEnum("19")]
		HandleSimpleSceneResult_InWaiting = 19,
		[global::System.Xml.Serialization.XmlEnum("20")]
		HandleSimpleSceneResult_InScene = 20,
		[global::System.Xml.Serialization.XmlEnum("21")]
		HandleSimpleSceneResult_ExistScene = 21,
		[global::System.Xml.Serialization.XmlEnum("22")]
		HandleSimpleSceneResult_SignErr = 22,
		[global::System.Xml.Serialization.XmlEnum("23")]
		HandleSimpleSceneResult_LeavePending = 23,
		[global::System.Xml.Serialization.XmlEnum("24")]
		HandleSimpleSceneResult_LeaveLostServer = 24,
	}
	
	#endregion
	
	#region Enum eHandleSimpleSceneType
	
	public enum eHandleSimpleSceneType {
		[global::System.Xml.Serialization.XmlEnum("0")]
		HandleSimpleSceneType_None = 0,
		[global::System.Xml.Serialization.XmlEnum("1")]
		HandleSimpleSceneType_Enter = 1,
		[global::System.Xml.Serialization.XmlEnum("2")]
		HandleSimpleSceneType_Leave = 2,
		[global::System.Xml.Serialization.XmlEnum("3")]
		HandleSimpleSceneType_TeamEnter = 3,
		[global::System.Xml.Serialization.XmlEnum("4")]
		HandleSimpleSceneType_WatchEnter = 4,
		[global::System.Xml.Serialization.XmlEnum("5")]
		HandleSimpleSceneType_ReEnter = 5,
		[global::System.Xml.Serialization.XmlEnum("6")]
		HandleSimpleSceneType_WildEnter = 6,
		[global::System.Xml.Serialization.XmlEnum("7")]
		LOGIN_HANDLE_SIMPLE_SCENE_TYPE_BATTLER_MATCH = 7,
		[global::System.Xml.Serialization.XmlEnum("8")]
		LOGIN_HANDLE_SIMPLE_SCENE_TYPE_HIJACK_MATCH = 8,
		[global::System.Xml.Serialization.XmlEnum("9")]
		LOGIN_HANDLE_SIMPLE_SCENE_TYPE_LEASE_RESET = 9,
	}
	
	#endregion
}
