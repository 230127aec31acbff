/*
 * When the car leaves this checkpoint's trigger, the first two children of the checkpoint's parent
 * group are switched on and the car's arrow is aimed at each in turn, so it ends on the second. A
 * checkpoint named FinalCheckpoint then disables driving and loads scene 3 two seconds later. Any
 * other checkpoint destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Checkpoint : MonoBehaviour {

    private GameObject checkPointsGroup;

    // Use this for initialization
    void Start () {
        // The parent is the group of sibling checkpoints. A checkpoint placed at the scene root
        // has no parent, and this line throws.
        this.checkPointsGroup = this.gameObject.transform.parent.gameObject;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {

    }

    void OnTriggerExit(Collider col)
    {
        int count = 0;
        foreach(Transform checkPoint in this.checkPointsGroup.transform)
        {
            // Trace: children 0 and 1 pass as count becomes 1 and then 2, and the third child
            // breaks the loop.
            if(count > 1)
            {
                break;
            }
            else
            {
                count++;
            }

            checkPoint.gameObject.SetActive(true);

            GameObject car = FindObjectOfType<RCCCarControllerV2>().gameObject;
            foreach (Transform child in car.transform)
            {
                if(child.gameObject.name == "arrow_pointer")
                {
                    
                    child.gameObject.GetComponent<LookAtTargetController>().Target = checkPoint;
                }
            }


            

        }

        if(this.gameObject.name == "FinalCheckpoint")
        {
            FindObjectOfType<RCCCarControllerV2>().enabled = false;
            StartCoroutine(this.levelEnded());
        }
        else
        {
            Destroy(this.gameObject);
        }
        
    }

    IEnumerator levelEnded()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(3);

    }

}
