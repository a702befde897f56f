-- The Lua side of LuaTests: main.lua as LuaManager runs it, with the functions the tests call.
luanet.load_assembly('Game')
local Protocol = luanet.import_type('Protocol')

function Initialize()
  initialized = true
end

-- Frames a message body from C# with the game's Protocol and hands back the buffer and its size.
function Frame(cmd, userId, body)
  local p = Protocol.GetProtocol()
  return p, p:MessageLua(body, cmd, userId), #body
end

function InitPbs(path)
  pbPath = path
  pbsMsg = { [1003] = 'LoginRsp', [1502] = 'ResultRsp' }
end

received = {}
function ProcessMsg(id, err, buf)
  local hex = buf and buf:gsub('.', function(c) return string.format('%02x', c:byte()) end)
  received[#received + 1] = id .. ':' .. err .. ':' .. tostring(hex)
end

-- Reads and sets the controller's members (HeartControllerWrap), then resets it with Duty.
function UseHeart(hc)
  local before = hc.timeLag .. ' ' .. math.type(hc.userId)
  hc.timeLag = 2.5
  hc.userId = 42
  hc.lastSendTime = 7
  local ok, err = pcall(function() hc.lastHeartRespTime = 'soon' end)
  local after = hc.timeLag .. ' ' .. hc.userId .. ' ' .. hc.lastSendTime
  hc:Duty()
  return before, after, ok, err
end
