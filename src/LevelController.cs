/*
 * Spawns track chunks 450 units ahead of the given position, each one either a random level prefab
 * or a random fight prefab, and raises the speed multiplier while forward speed stays below 16.5.
 */
using UnityEngine;


using UnityEngine.UI;

public class LevelController : MonoBehaviour
{

    public GameObject[] levelPrefabs;
    public GameObject[] fightPrefabs;
    public int prefabsPerLevel = 2;
    public int currentPrefab;

    public PlayerController playerController;

    public Text stageText;


    public void GenerateChunk(Vector3 pos)
    {
        if(playerController.forwardSpeed < 16.5f)
        {
            playerController.speedMultiplier += 0.1f;
        }

        currentPrefab++;

        // Starting from currentPrefab 0 and prefabsPerLevel 2, the chunks go level, fight; then
        // the threshold becomes 3, giving level, level, fight, and so on.
        if (currentPrefab == prefabsPerLevel)
        {
            Instantiate(fightPrefabs[Random.Range(0, fightPrefabs.Length)], pos + new Vector3(0f, 0f, 450f), Quaternion.identity);

            currentPrefab = 0;
            prefabsPerLevel += 1;
        }

        else
        {
            Instantiate(levelPrefabs[Random.Range(0, levelPrefabs.Length)], pos + new Vector3(0, 0, 450), Quaternion.identity);
        }

    }

    public void ChangeStageText()
    {
        // Shows one less than the current threshold, so the number rises by one after each fight
        // chunk.
        stageText.text = (prefabsPerLevel - 1).ToString();
    }

}
