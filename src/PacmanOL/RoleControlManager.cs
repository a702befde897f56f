/*
 * Applies direction input to the online player role. Init, Clear and Update are empty hooks that
 * COnlineMain calls alongside Charmanager.
 */
using UnityEngine;

namespace PacmanOL
{
    public class RoleControlManager : Singleton<RoleControlManager>, IOnlineBase
    {
        public RoleControlManager()
        {
        }

        public void Init()
        {

        }

        public void Clear()
        {

        }

        //移动操作
        public void MoveControl(string drct)
        {
            // Maps the four direction names onto the ground plane, with Up as +Z (Vector3.forward)
            // and Down as -Z. Any other string, or a missing role, leaves the direction unchanged.
            PlayerChar Role = Singleton<Charmanager>.GetInstance().GetRoleChar();
            if(Role == null)
            {
                return;
            }

            switch(drct)
            {
                case CharManager.Up:
                    Role.ChangeMoveDir(Vector3.forward);
                    break;
                case CharManager.Right:
                    Role.ChangeMoveDir(Vector3.right);
                    break;
                case CharManager.Down:
                    Role.ChangeMoveDir(Vector3.back);
                    break;
                case CharManager.Left:
                    Role.ChangeMoveDir(Vector3.left);
                    break;
            }
        }

        public void Update()
        {
        }
    }
}
