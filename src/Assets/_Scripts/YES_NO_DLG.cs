/*
 * Shows a yes/no question taken from an action's TEXT_ENG. On a press it stores the answer as the
 * choice number and reports completion to Manager_Else. Completion is signalled only from the
 * button handler, so the step waits until the player answers.
 */
using UnityEngine;

public class YES_NO_DLG : MonoBehaviour , IChildGenericManager
{
    [SerializeField] Manager_Else parent_manager;
    [SerializeField] GameObject YesNo_parent;
    [SerializeField] TextMesh Text1;
    [SerializeField] TextMesh Yes;
    [SerializeField] TextMesh No;

    private string TAG = "PHRASE_FADE";

    private void Awake()
    {
        Yes.text = "Yes";
        No.text = "No";

        // Every child of the Line object must have a tk2dButton; each one is set up with no press
        // scaling and no wait delay.
        GameObject Line_go = YesNo_parent.transform.Find ("Line").gameObject;
        for (int i = 0; i < Line_go.transform.childCount; i++) {
            Make_Button(Line_go.transform.GetChild(i).gameObject);		
        }

    }

    /// <summary>
    /// Turns off the tk2dButton and BoxCollider of the grandchildren under the first three children
    /// of the logic content's first child, so at least three such children must exist.
    /// </summary>
    void Off_Button()
    {
        GameObject logic_go = Manager_Story.instance.manager_logic._Content.transform.GetChild(0).gameObject;
        for (int i = 0; i < 3; i++) {
            for (int j = 0; j < logic_go.transform.GetChild(i).childCount; j++) {
                if(logic_go.transform.GetChild(i).GetChild(j).gameObject.GetComponent<tk2dButton>()){
                    logic_go.transform.GetChild(i).GetChild(j).gameObject.GetComponent<tk2dButton>().enabled = false;
                }
                if(logic_go.transform.GetChild(i).GetChild(j).gameObject.GetComponent<BoxCollider>()){
                    logic_go.transform.GetChild(i).GetChild(j).gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }

    public void OnPlay(Actions action)
    {
        Text1.text = action.TEXT_ENG;

        YesNo_parent.SetActive(true);
    }


    void Make_Button(GameObject temp_go)
    {
        tk2dButton temp_button = temp_go.GetComponent<tk2dButton>();

        temp_button.targetScale = 1f;
        temp_button.scaleTime = 0f;
        temp_button.pressedWaitTime = 0f;
        temp_button.ButtonPressedEvent += Temp_button_ButtonPressedEvent;
    }

    /// <summary>
    /// No stores 0 and Yes stores 1; any other button name is only logged and leaves the dialog
    /// open.
    /// </summary>
    void Temp_button_ButtonPressedEvent (tk2dButton source)
    {
        Debug.Log (source.name);
        switch (source.name) {
        case "No":
            Manager_CommonData.instance.PlsyButtonSE("se00004");
            YesNo_parent.SetActive(false);
            Manager_Story.instance.manager_if._ifrv.choiceNum = 0;
            CallComplete();
            break;
        case "Yes":
            Manager_CommonData.instance.PlsyButtonSE("se00004");
            YesNo_parent.SetActive(false);
            Manager_Story.instance.manager_if._ifrv.choiceNum = 1;
            // Only Yes turns off the logic content's buttons before completing.
            Off_Button();
            CallComplete();
            break;
        }

    }

    public void CallComplete()
    {
        // Reports with the tag "PHRASE_FADE".
        parent_manager.OnComplete(TAG);
    }

    public void ShowLog(EnumLogKind kind, string text)
    {

    }
		
	public bool IsContain(Actions _actions , string[] _string) 
	{
		return true;
	}
}
