/*
 * Starts a skill effect beside the user picked by Mown and slides it at constant speed onto the
 * target picked by Mtarget, setting finish once time seconds have passed; indices past
 * my_monsters.Count fall into your_monsters.
 */
using UnityEngine;

public class fromown : MonoBehaviour
{
   public Vector3 point_from_own = new Vector3(0, 0, 0);
   Vector3 system_move;

   public float time = 2;
   public GameObject main_datas;
   float count;

   public bool finish;

   void Start()
   {
      main_datas = GameObject.Find("main_system");
      skill_system skill_System = main_datas.GetComponent<skill_system>();
      if (skill_System.Mown >= skill_System.my_monsters.Count)
      {
         transform.position = skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].transform.position;
         // A negative x scale on the user flips the offset to its other side.
         point_from_own *= skill_System.your_monsters[skill_System.Mown - skill_System.my_monsters.Count].transform.localScale.x;

      }
      else
      {
         transform.position = skill_System.my_monsters[skill_System.Mown].transform.position;
         point_from_own *= skill_System.my_monsters[skill_System.Mown].transform.localScale.x;

      }
      transform.position += point_from_own;

      system_move = transform.position;

      if (skill_System.Mtarget >= skill_System.my_monsters.Count)
      {
         system_move -= skill_System.your_monsters[skill_System.Mtarget - skill_System.my_monsters.Count].transform.position;
      }
      else
      {
         system_move -= skill_System.my_monsters[skill_System.Mtarget].transform.position;
      }
      // This is the velocity toward the target: start (4,0,0), target (0,0,0) and time 2 give
      // (2,0,0), which Update subtracts each second.
      system_move /= time;
   }

   void Update()
   {


      // The flight lasts time seconds.
      if (count < time)
      {
         transform.position -= system_move * Time.deltaTime;
         count += Time.deltaTime;
      }
      else
      {
         finish = true;
      }
   }
}
