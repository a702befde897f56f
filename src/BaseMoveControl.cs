/*
 * Turns a 2D swipe or drag vector into one of four move directions for the player. Subclasses
 * override TouchController or MouseController to read input and then call SetWantDir. Online, the
 * direction goes to RoleControlManager.MoveControl; offline, it is written into the main role's
 * PacObjInfo.
 */
using UnityEngine;
using Pacman;

public class BaseMoveControl : MonoBehaviour
{
	/// <summary>
	/// Only TouchController is polled each frame; MouseController runs only if a subclass calls it.
	/// </summary>
	public virtual void Update()
	{
		TouchController();
	}
	
	public virtual void MouseController()
	{
	}
	
	public virtual void TouchController()
	{
	}

	/// <summary>
	/// The larger axis wins: pos (3, -5) has |y| &gt; |x| and y &lt; 0, so Down. When |x| equals
	/// |y|, including a zero vector, no direction is sent.
	/// </summary>
	protected void SetWantDir(Vector2 pos)
	{

        if (GameMain.GetInstance().m_IsOnline)
        {
            if (Mathf.Abs(pos.x) > Mathf.Abs(pos.y))
            {
                if (pos.x > 0)
                {
                    PacmanOL.RoleControlManager.GetInstance().MoveControl(CharManager.Right);
                }
                else
                {
                    PacmanOL.RoleControlManager.GetInstance().MoveControl(CharManager.Left);
                }
            }
            else if (Mathf.Abs(pos.x) < Mathf.Abs(pos.y))
            {
                if (pos.y > 0)
                {
                    PacmanOL.RoleControlManager.GetInstance().MoveControl(CharManager.Up);
                }
                else
                {
                    PacmanOL.RoleControlManager.GetInstance().MoveControl(CharManager.Down);
                }
            }
        }
        else
        {
		    GameObject role = CharManager.GetInstance().m_mainRole;
		    PacObjInfo info = role.GetComponent<PacObjInfo>();
		    // The run state is set before the axis test, so on a tie the role is still marked as
		    // running while its wanted direction stays unchanged.
		    info.SetInfo<string>(PacObjInfo.ANIMATIONSTATE, CharManager.Run);
		    if(Mathf.Abs(pos.x) > Mathf.Abs(pos.y))
		    {
			    if (pos.x > 0)
			    {
				    info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Right);
			    }
			    else
			    {
				    info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Left);
			    }
		    }
		    else if(Mathf.Abs(pos.x) < Mathf.Abs(pos.y))
		    {
			    if (pos.y > 0)
			    {
				    info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Up);
			    }
			    else
			    {
				    info.SetInfo<string>(PacObjInfo.WANTDIR, CharManager.Down);
			    }
		    }
        }
	}
}
