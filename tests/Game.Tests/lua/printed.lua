-- Run in the game's Lua state by ShareTests: keeps the first value of each print, then prints.
printed = {}
local print0 = print
function print(...)
	printed[#printed + 1] = tostring((...))
	print0(...)
end
