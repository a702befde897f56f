/*
 * Builds the AI's behavior tree. Under the root, in order, come the self-dead check, a sequence
 * that runs only when the AI is big, the flee check, the move-to-hero chase, the big-bean check,
 * and wandering. The sequence's selector tries following the hero, then NPCs, then a bean, then
 * wandering.
 */
using UnityEngine;

public class CDRBhTree : BehaviorTree
{
	public CDRBhTree(BhAIComponent aiComponent) : base(aiComponent)
	{
		
	}

	public override void Init()
	{
		// 检查自己死了没有 
		m_kBhRoot.AddBhBase<BhCheckSelfDeadNode>();

		// 检查是否可以去捡吃的 自己死了很不行 
		BhSqeNode node = m_kBhRoot.AddBhBase<BhSqeNode>();

		// 先要检查是不是有馋气了 能够吃 则会怎么着 
		node.AddBhBase<BhCheckSelfBigNode>();
		BhSelNode sel = node.AddBhBase<BhSelNode>();

        sel.AddBhBase(new BhCheckFollowHeroNode());
		sel.AddBhBase(new BhCheckNPCNode("npc"));

		// The same bean class is used here with the prefix "hold" and below with "bigbean", so
		// each entry reads its own settings keys and writes its own AISTATE value.
		sel.AddBhBase(new BhCheckBigBeanNode("hold"));

		// 移动 
		sel.AddBhBase<BhMoveNode>();

        m_kBhRoot.AddBhBase<BhCheckNearBigNode>();

        // move to hero
		m_kBhRoot.AddBhBase(new BhMoveToHero());

		// 判断 有没有豆豆可以吃 
		m_kBhRoot.AddBhBase(new BhCheckBigBeanNode("bigbean"));
    
		m_kBhRoot.AddBhBase<BhMoveNode>();
	}
}
