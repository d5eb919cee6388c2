/*
 * Fills a progress image with how far the ball has travelled toward this level's end distance, 150
 * + LevelNum × 30. This is the same threshold GameOverScript uses for a win. Example: LevelNum 2
 * gives 210, and z = 105 gives a fill of 0.5.
 */
using UnityEngine;
using UnityEngine.UI;
public class FlyDIstanceScript : MonoBehaviour
{

    float EndLevelDistance ;
    Text showCurrentLevelDistance;
    Image progress;
    float ballPosZ;
    // Start is called before the first frame update
    void Start()
    {
        progress = transform.Find("Progress").GetComponent<Image>();
        EndLevelDistance = 150+ GameControllerScript.Instance.LevelNum * 30;
        showCurrentLevelDistance = transform.Find("EndLevelNumText").GetComponent<Text>();
        showCurrentLevelDistance.text = EndLevelDistance.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControllerScript.Instance.FootBallMove)
        {
            // Looks the ball up by tag on every frame while FootBallMove is true.
            ballPosZ = GameObject.FindGameObjectWithTag("Ball").transform.position.z;
            // Image.fillAmount is clamped to 0–1, so a ball past the end leaves the bar full.
            progress.fillAmount = (1f / EndLevelDistance) * ballPosZ;
        }        
    }
}
