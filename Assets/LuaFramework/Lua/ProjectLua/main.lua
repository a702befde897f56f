-- The game's Lua: the login through the login and gate servers to the lobby, the start of a
-- battle, the drop handling, and the other functions the C# calls by name. Messages are the
-- game's own C# message classes, reached through NLua.
luanet.load_assembly('Game')
luanet.load_assembly('protobuf-net')
luanet.load_assembly('ToLua')
luanet.load_assembly('UnityEngine')
local LuaNet = luanet.import_type('LuaNet')
local PacManUtil = luanet.import_type('PacManUtil')
local GameMain = luanet.import_type('GameMain')
local GameModeManager = luanet.import_type('GameModeManager')
local PacManOffLineManager = luanet.import_type('PacManOffLineManager')
local UIManager = luanet.import_type('UIManager')
local AudioManager = luanet.import_type('AudioManager')
local ConfigManager = luanet.import_type('ConfigManager')
local ControlType = luanet.import_type('UIManager+ControlType')
local PlayerPrefs = luanet.import_type('UnityEngine.PlayerPrefs')
local Text = luanet.import_type('UnityEngine.UI.Text')
local Button = luanet.import_type('UnityEngine.UI.Button')
local LuaByteBuffer = luanet.import_type('LuaInterface.LuaByteBuffer')
local MemoryStream = luanet.import_type('System.IO.MemoryStream')
local RuntimeTypeModel = luanet.import_type('ProtoBuf.Meta.RuntimeTypeModel')
local NullReq = luanet.import_type('common.NullReq')
local BATTLE_MODE_TYPE = luanet.import_type('common.BATTLE_MODE_TYPE')
local LoginPlayerLoginReq = luanet.import_type('loginsvr.LoginPlayerLoginReq')
local LoginPlayerLoginAck = luanet.import_type('loginsvr.LoginPlayerLoginAck')
local GatePlayerRegisterAck = luanet.import_type('gatesvr.GatePlayerRegisterAck')
local CliStartBattleReq = luanet.import_type('gamesvr.CliStartBattleReq')
local CliStartBattleAck = luanet.import_type('gamesvr.CliStartBattleAck')
local Charmanager = luanet.import_type('PacmanOL.Charmanager')

-- message ids (dbsvr/ProtoEnums.cs) and states (EGameState)
local LOGIN, GATE_REGISTER, CLI_LOGIN, START_BATTLE = 40001, 50001, 1001, 1501
local LOBBY, PLAY, RECONNECTION = 3, 4, 5
-- the sound config's battle music and the power-up's, which the HUD plays in its place
local BATTLE_MUSIC, POWER_UP_MUSIC = 10002, 10003
-- GameModeManager's mode ids for the battle modes
local MODE_TID = { BT_LIMIT_MODE = 1, BT_UNLIMIT_MODE = 2, BT_ONLINE_MODE = 3 }

-- read by HeartController: the user id the login server gave, 0 until logged in
PacManUserId = 0
-- the message ids this Lua handles (PbManager sends their answers to ProcessMsg)
pbsMsg = {}

local login = {}      -- the login in progress: servers, token, account
local inPlay = false
local handlers = {}

local function decode(class, buf)
	if buf == nil then
		return class()
	end
	return RuntimeTypeModel.Default:Deserialize(MemoryStream(buf), nil, luanet.ctype(class))
end

-- Sends a message object, encoded here, under the user id this Lua holds.
local function send(key, msg, cmd)
	local stream = MemoryStream()
	RuntimeTypeModel.Default:Serialize(stream, msg)
	LuaNet.GetInstance():Request4Lua(key, LuaByteBuffer(stream:ToArray()), cmd, PacManUserId)
end

-- Registers the handler of an answer; an answer with an error code is only reported.
local function answer(id, what, handler)
	handlers[id] = function(err, buf)
		if err ~= 0 then
			print(what .. ' refused: ' .. err)
			return
		end
		handler(buf)
	end
end

local function connect(key, ip, port)
	local net = LuaNet.GetInstance()
	net:RemoveServerInfo(key)
	net:SaveServerInfo(key, '', ip, port)
	return net:Connect(key)
end

function Initialize()
	print('Lua initialized')
end

function InitPbs(path)
	pbsMsg = { [LOGIN] = true, [GATE_REGISTER] = true, [CLI_LOGIN] = true, [START_BATTLE] = true }
end

function ProcessMsg(id, err, buf)
	local handler = handlers[tonumber(id)]
	if handler then
		handler(tonumber(err), buf)
	end
end

function LoadLoginPrefab(server, count, token, userId, channel, appid, area, device, deviceuuid, os, osvers, cpscid)
	login.server, login.count, login.token, login.account = server, count, token, userId
	LoginServerInit.LoginServer(0)
end

LoginServerInit = {}

-- Logs in at the n-th login server of the list (ip, port pairs), wrapping round.
function LoginServerInit.LoginServer(n)
	if login.server == nil then
		return
	end
	local i = (n % (login.count // 2)) * 2
	local ip, port = login.server[i], tonumber(login.server[i + 1])
	if not connect('LoginServer', ip, port) then
		print('login server ' .. ip .. ':' .. port .. ' unreachable')
		return
	end
	local req = LoginPlayerLoginReq()
	req.account_id = login.account
	req.token = login.token
	send('LoginServer', req, LOGIN)
end

answer(LOGIN, 'login', function(buf)
	local ack = decode(LoginPlayerLoginAck, buf)
	LuaNet.GetInstance():NotifyDisconnect('LoginServer')
	PacManUserId = ack.user_id
	if not connect('GateServer', ack.gate_ip, ack.gate_port) then
		print('gate ' .. ack.gate_ip .. ':' .. ack.gate_port .. ' unreachable')
		return
	end
	send('GateServer', NullReq(), GATE_REGISTER)
end)

answer(GATE_REGISTER, 'gate register', function(buf)
	print('registered at the gate as ' .. decode(GatePlayerRegisterAck, buf).client_ip)
	send('GateServer', NullReq(), CLI_LOGIN)
end)

answer(CLI_LOGIN, 'gate login', function(buf)
	LuaNet.GetInstance():LuaRegistEvent(CLI_LOGIN, GATE_REGISTER, LOGIN)
	local offLine = PacManOffLineManager.GetInstance()
	if offLine.Line then
		JumpToLobbyState()
	else
		-- logged in again after a drop: what was sent while the gate was down goes again, and the
		-- reconnection produce goes back where it came from
		LuaNet.GetInstance():ReSendMsg()
		offLine:LineFunc()
	end
end)

-- The lobby's switches: a PlayerPrefs key that AudioManager reads, "close" for off.
local function showSwitch(home, name, key)
	local on = PlayerPrefs.GetString(key) ~= 'close'
	home.transform:Find('default/' .. name .. '/Text'):GetComponent(luanet.ctype(Text)).text = name .. (on and ': on' or ': off')
end

local function flipSwitch(home, name, key)
	PlayerPrefs.SetString(key, PlayerPrefs.GetString(key) == 'close' and 'open' or 'close')
	showSwitch(home, name, key)
end

function JumpToLobbyState()
	PacManUtil.Lua_ChangeToState(LOBBY)
	if login.lobbyWired then
		return
	end
	local home = UIManager.GetInstance():GetUI('Home')
	if home ~= nil then
		local function onClick(name, f)
			home.transform:Find('default/' .. name):GetComponent(luanet.ctype(Button)).onClick:AddListener(f)
		end
		onClick('Start', function() JumpToPlayState(BATTLE_MODE_TYPE.BT_LIMIT_MODE) end)
		onClick('StartSurvival', function() JumpToPlayState(BATTLE_MODE_TYPE.BT_UNLIMIT_MODE) end)
		onClick('StartOnline', function() JumpToPlayState(BATTLE_MODE_TYPE.BT_ONLINE_MODE) end)
		onClick('Cross', function() UIManager.GetInstance():SetControl(ControlType.CT_Cross) end)
		onClick('Sliding', function() UIManager.GetInstance():SetControl(ControlType.CT_Sliding) end)
		onClick('Rocker', function() UIManager.GetInstance():SetControl(ControlType.CT_Roker) end)
		onClick('Music', function() flipSwitch(home, 'Music', 'isMusicOn') end)
		onClick('Sound', function() flipSwitch(home, 'Sound', 'isSoundOn') end)
		showSwitch(home, 'Music', 'isMusicOn')
		showSwitch(home, 'Sound', 'isSoundOn')
		login.lobbyWired = true
	end
end

-- Asks the gate for a battle in that mode (none: the last one asked, as after a reconnection); its
-- answer sets the mode, map and AI, then the play state follows.
function JumpToPlayState(mode)
	login.mode = mode or login.mode or BATTLE_MODE_TYPE.BT_LIMIT_MODE
	local req = CliStartBattleReq()
	req.mode = login.mode
	send('GateServer', req, START_BATTLE)
end

answer(START_BATTLE, 'start battle', function(buf)
	local ack = decode(CliStartBattleAck, buf)
	local gameMode = GameModeManager.GetInstance()
	gameMode.m_GameModeTID = MODE_TID[ack.mode:ToString()]
	gameMode.m_iMapId = ack.map_id
	gameMode.m_iAIId = ack.ai_type
	gameMode.m_iUserID = PacManUserId
	gameMode.m_HeroName = luanet.import_type('CharManager').HeroName
	GameMain.GetInstance().m_IsOnline = gameMode.m_GameModeTID == MODE_TID.BT_ONLINE_MODE
	PacManUtil.Lua_ChangeToState(PLAY)
end)

-- Online, the play state's COnlineMain places and follows the user's own character (the role):
-- it is made here, with the hero's model and speed from the npc config.
function OnInPlayState()
	inPlay = true
	AudioManager.GetInstance():PlaySingleAudio(ConfigManager.GetConfig():sound(BATTLE_MUSIC).file)
	if GameMain.GetInstance().m_IsOnline then
		local skin = GameModeManager.GetInstance().m_iSkinId
		local role = Charmanager.GetInstance():CreatePlayerChar(PacManUserId, skin, true)
		role:GetBaseCharInfo():SetMoveSpeed(ConfigManager.GetConfig():npc(skin).speed)
	end
end

function OnOutPlayState()
	inPlay = false
	local audio = AudioManager.GetInstance()
	audio:StopSingleAudio(ConfigManager.GetConfig():sound(BATTLE_MUSIC).file)
	audio:StopSingleAudio(ConfigManager.GetConfig():sound(POWER_UP_MUSIC).file)
end

-- The heartbeat is lost: go offline once, keep a running battle for the return, show the offline
-- view and let the reconnection state log in again.
function OffLIneStart()
	local offLine = PacManOffLineManager.GetInstance()
	if not offLine.Line then
		return
	end
	offLine:OffLineFunc()
	offLine.PlayStop = inPlay
	UIManager.GetInstance():LoadUI('UI/prefab/duanxian.prefab', 4)
	PacManUtil.Lua_ChangeToState(RECONNECTION)
end

UIOffLineController = {}

function UIOffLineController.Close()
	UIManager.GetInstance():HideUI('duanxian')
end

ShareController = {}

function ShareController.ShareSuccessCallBack()
	print('share success')
end
