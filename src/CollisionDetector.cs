/*
 * A trigger volume that recycles environment pieces as they reach it. Colliders tagged Building,
 * SideBuilding and Optional make EnviGenerator move the matching piece ahead and reset its color
 * objects, and BasePart objects go to BaseEnvironment.
 */
using UnityEngine;

public class CollisionDetector : MonoBehaviour
{
    public EnviGenerator generator;
    public BaseEnvironment baseEnironment;
    public BoostManager boostManager;
    bool combineFever;
    private void OnTriggerStay(Collider other)
    {
        

        if (other.tag == "Building")
        {
            generator.Repositioning();
            other.GetComponentInParent<EnvironmentPart>().ResizeColorObjects();
            // EnviGenerator.CommonObjects gives a piece's first child this name when the piece
            // holds combined-fever letters.
            if (other.name == "AllFever")
            {
                if (!FindObjectOfType<MyPlayer>().goSlow&&!combineFever)
                {
                    if (Preferences.Instance.FeverType == 0 && !boostManager.activated)
                    {
                        // Latching combineFever and renaming the collider to Building stop later
                        // stay events from activating the combined fever again.
                        combineFever = true;
                        other.name = "Building";
                        boostManager.ActivateCombineFever();
                    }
                    else if (Preferences.Instance.FeverType == 1 && !boostManager.activated)
                    {
                        boostManager.StartFeverDistanceCount();
                    }
                }
            }
        }
        else if(other.tag== "SideBuilding")
        {
            generator.RepositionSideBuilding();
            other.GetComponentInParent<EnvironmentPart>().ResizeColorObjects();
        }
        else if (other.tag == "Optional")
        {
            generator.RepositionOptional();
            other.GetComponentInParent<EnvironmentPart>().ResizeColorObjects();
        }
    }
   

   private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "BasePart")
        {
            baseEnironment.RepositionPart(other.gameObject);
        }
    }
}
