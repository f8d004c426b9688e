/*
 * Triggers the stage-entry animation, then has GameManager's LevelController update the stage
 * text.
 */
using UnityEngine;

public class UIAnimationController : MonoBehaviour
{

    public void PanelStageEnter()
    {
        GetComponent<Animator>().SetTrigger("PanelStageEnter");
        GameObject.Find("GameManager").GetComponent<LevelController>().ChangeStageText();
    }
}
