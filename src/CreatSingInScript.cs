/*
 * Fills this object with a two-row, three-column grid of six sign-in cells numbered 1 to 6, then
 * gives the existing child SingInSeven ID 7 and shows it.
 */
using UnityEngine;

public class CreatSingInScript : MonoBehaviour
{
    private int count;

    void Start()
    {
        for (int j = 0; j < 2; j++)
        {
            for (int i = 0; i < 3; i++)
            {
                count++;
                // Cells step 182 across and 170 down from (76, -76); e.g. i = 2, j = 1 lands at
                // (440, -246).
                MyToolsScript.Instance.CreatUGUI(gameObject, "UI/SingInUI/SingIn", new Vector3(76 + i * 182, -76 - j * 170, 0)).GetComponent<SIngIDSetScript>().ID = count;
                // count reaches 6 only on the last cell, so the seventh day is set up once and
                // count goes back to 0.
                if (count >= 6)
                {
                    transform.Find("SingInSeven").GetComponent<SIngIDSetScript>().ID = 7;
                    transform.Find("SingInSeven").gameObject.SetActive(true);
                    count = 0;
                }
            }
        }

    }
}
