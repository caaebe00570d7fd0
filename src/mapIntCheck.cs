/*
 * Each frame switches two stage objects and their fake counterparts from the static
 * gamemaster.stage: 0 shows stage1 and FakeStage2, 1 shows stage2 and FakeStage1, and 2 shows only
 * the fakes.
 */
using UnityEngine;

public class mapIntCheck : MonoBehaviour
{
    public GameObject stage1;
    public GameObject stage2;

    public GameObject FakeStage1;
    public GameObject FakeStage2;

    public GameObject CLEARALL;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(gamemaster.stage);
        
        if (gamemaster.stage == 0)
        {
            stage1.active = true;
            stage2.active = false;

            FakeStage1.active = false;
            FakeStage2.active = true;
        }
        if (gamemaster.stage == 1)
        {
            stage1.active = false;
            stage2.active = true;

            FakeStage1.active = true;
            FakeStage2.active = false;
        }
        if (gamemaster.stage == 2)
        {
            stage1.active = false;
            stage2.active = false;

            FakeStage1.active = true;
            FakeStage2.active = true;
        }
        // Stages above 900 hide both real stages and show CLEARALL, leaving the fakes as they
        // were. Any other value hides CLEARALL, and values 3 to 900 change nothing else.
        if (gamemaster.stage > 900)
        {
            stage1.active = false;
            stage2.active = false;
            CLEARALL.active = true;
        }
        else { CLEARALL.active = false; }
    }
}
