/*
 * Handles the rider's trigger contacts according to the other collider's tag. Finish zones mark
 * the level finished and start fireworks, stars pay money that scales with the level, and
 * checkpoints move the respawn point. Any other tag except Ladder and CameraChange sets
 * MotorcycleController's static crash flag.
 */
using UnityEngine;
public class RiderTrigger : MonoBehaviour {

    CakeFactory cakeFactory;
    /// <summary>
    /// Set when a finish barrel is hit; nothing here clears it.
    /// </summary>
    public static bool bFinishBarrel;
    // Use this for initialization
    void Start () {
        // Found once; the star and finish branches depend on it.
        cakeFactory = GameObject.FindGameObjectWithTag("Cake").GetComponent<CakeFactory>();
    }
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Finish")
        {
            cakeFactory.SetFinishStatus(true);
            obj.transform.parent.GetChild(0).GetComponent<FireworksStarter>().StartFireworks();
        }
        else if (obj.tag == "FinishBarrel")
        {
            obj.GetComponent<Barrel_Finish>().ExplodeAllBarrels();
            bFinishBarrel = true;
            // Crash is forced only when no crash is under way or finished.
            if (!MotorcycleController.crash && !MotorcycleController.crashed)
                MotorcycleController.crash = true;
        }
        else if(obj.tag == "PerfectLanding")
        {
          
        }
        else if(obj.tag == "Star")
        {
            if (!MotorcycleController.crash)
            {
                obj.gameObject.SetActive(false);
                GameObject.FindGameObjectWithTag("Sound").GetComponent<SoundControl>().Play_OtherSounds(3);
                // Reward is 10 per level step, e.g. iCurrentLevel 2 pays 10 * 3 = 30.
                cakeFactory.IncrementCurrentMoney(10 * (CakeFactory.iCurrentLevel + 1));
                cakeFactory.InstantiateStarBlast(obj.transform.position);
            }
        }
        else if(obj.tag == "Checkpoint")
        {
            // Respawn one unit above the checkpoint.
            GameObject.FindGameObjectWithTag("Cake").GetComponent<LevelData>().SetRespawn(obj.transform.position + new Vector3(0, 1, 0));
            obj.GetComponent<CheckpointSwitch>().SwitchToGreen();
        }
        else if (obj.tag != "Ladder" && obj.tag != "CameraChange")
        {
            if (!MotorcycleController.crash)
                MotorcycleController.crash = true;
        }
    }
}
