-- The example's Lua view: binds its table to the view through UI_ViewLuaBinder and fills the scroll
-- view from a Lua table, writing each row's text as the recycle grid shows it.
luanet.load_assembly('Game')
luanet.load_assembly('UnityEngine')
local Text = luanet.import_type('UnityEngine.UI.Text')
local UI_ViewLuaBinder = luanet.import_type('UI.UI_ViewLuaBinder')
local UI_ScrollView = luanet.import_type('UI.UI_ScrollView')

function ShowView(root)
	root:GetComponent(luanet.ctype(UI_ViewLuaBinder)):SetData({ coins = 120 })
	local list = root.transform:Find('List'):GetComponent(luanet.ctype(UI_ScrollView))
	list.OnRenderItem:Add(function(sender, context)
		context.Item:GetComponent(luanet.ctype(Text)).text = context.Data
	end)
	list:SetData({ 'Ann', 'Bob', 'Cid', 'Dee', 'Eve', 'Fay', 'Gus', 'Hal' })
end
