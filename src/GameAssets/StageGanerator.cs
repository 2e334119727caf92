/*
 * Builds a looping corridor: when the player passes either edge, the Stage-tagged object is
 * replaced and the player is wrapped 75 units across. The StrangeStage flag decides the outcome:
 * on flagged stages the left exit advances, on unflagged ones the right exit does, and the other
 * exit resets. Advancing raises a count that picks the next stage and exit sprite; resetting sets
 * it back to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageGanerator : MonoBehaviour
{
    [SerializeField] public int finalStageNam = 8;
    [SerializeField] private Transform player;
    [SerializeField] private Vector3 playerStartPos;
    [SerializeField] public GameObject trueStage;
    [SerializeField] public GameObject[] stages;
    [SerializeField] public GameObject goolStage;
    [SerializeField] private int stageCount;           // 出口の画像切り替え用
    [SerializeField] public SpriteRenderer exitSprite; // 出口のUI画像
    [SerializeField] public Sprite[] exitSpriteNum;    // 出口のUI画像
    /// <summary>
    /// NextStage compares the player's x against this so that the goal scene loads only from a
    /// right exit.
    /// </summary>
    [SerializeField] private const float rightExitPos = 65.0f;
    [SerializeField] private const float leftExitPose = -10.0f;
    private CameraControler cameraControler;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        playerStartPos = player.transform.position;
        cameraControler = Camera.main.GetComponent<CameraControler>();
    }

    // Update is called once per frame
    void Update()
    {
        // 左出口
        if (player.transform.position.x < -11.0f)
        {
            var reStage = GameObject.FindWithTag("Stage");

            // Wrapping from below -11 by +75 lands near 64, just inside the right exit at 66.
            if (reStage.GetComponent<StrangeStage>().strangeStage)   // 特異点のステージを作成してたら生成
            {
                // True means the goal scene is loading, so the wrap is skipped.
                if (NextStage(reStage))
                {
                    return;
                }
            }
            else //特異点じゃなかったらリスタートする
            {
                StageReset(reStage);
            }
            // プレイヤーを反対側に移動
            player.position += new Vector3(75, 0);
        }

        // 右出口
        if (player.transform.position.x > 66.0f)
        {
            var reStage = GameObject.FindWithTag("Stage");

            if (reStage.GetComponent<StrangeStage>().strangeStage)   // 特異点ステージが生成
            {
                StageReset(reStage);
            }
            else if (NextStage(reStage))
            {
                return;
            }
            // プレイヤーを反対側に移動
            player.position -= new Vector3(75, 0);
        }
    }

    private void StageReset(GameObject stage)
    {
        // 前のステージ削除
        Destroy(stage);
        // 次のステージ生成
        stage = Instantiate(stages[Random.Range(0, stages.Length)]);

        // A reset always sends the exit display back to the first sprite.
        stageCount = 0;
        exitSprite.sprite = exitSpriteNum[stageCount];
    }


    private bool NextStage(GameObject stage)
    {
        // 前のステージ削除
        Destroy(stage);

        // With finalStageNam 8, counts 0 to 6 spawn random stages, 7 the trueStage, 8 and 9
        // goolStage, and a right exit at count 9 loads GameGoolScnene.
        if (stageCount >= finalStageNam + 1)  // クリアステージが生成された右出口ならクリア画面に移行
        {
            stage = Instantiate(goolStage);
            if (player.transform.position.x > rightExitPos)
            {
                SceneManager.LoadScene("GameGoolScnene");
                return true;
            }
        }
        else if (stageCount >= finalStageNam)             // 特異点ステージ生成
        {
            stage = Instantiate(goolStage);
        }
        else if (stageCount >= finalStageNam - 1)         // 時計ステージ生成
        {
            stage = Instantiate(trueStage);
        }
        else                                              // ランダムステージ生成
        {
            stage = Instantiate(stages[Random.Range(0, stages.Length)]);
        }

        stageCount++;
        // Sprites are indexed only up to finalStageNam + 1, so exitSpriteNum needs finalStageNam +
        // 2 entries, and higher counts keep the last sprite.
        if (stageCount <= finalStageNam + 1)
        {
            exitSprite.sprite = exitSpriteNum[stageCount];
        }
        return false;
    }
}
