/*
 * Moves the player sideways on each physics step from the raw horizontal axis, writing the
 * transform directly. The same input sets the Walk animator flag, mutes or unmutes the audio
 * source, and flips facing through the sign of the x scale. WalkSE plays the walking clip once on
 * that source.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    // プレイヤー自身のアニメーターを取得
    private Animator animator;
    /// <summary>
    /// Units moved per FixedUpdate call at full input, since the step is not scaled by time.
    /// </summary>
    [SerializeField] public float moveSpeed = 0.2f;
    // AudioSourceコンポーネントを格納
    private AudioSource audioSource;

    // SEファイルを格納
    public AudioClip walkSE;

    void Start()
    {
        // フレームレート設定
        Application.targetFrameRate = 60;
        //アニメーターコンポーネント取得
        animator = GetComponent<Animator>();
        //AudioSourceコンポーネントを取得
        audioSource = GetComponent<AudioSource>();
    }

    void FixedUpdate()
    {
        // Walking starts above a 0.05 dead zone but turning needs more than 0.5, so weak analog
        // input walks without turning, and zero input keeps the last facing.
        float horizontalInputKey = Input.GetAxisRaw("Horizontal");
        // キーの入力情報から移動してくれるベクトルを作る
        var direction = new Vector3(horizontalInputKey, 0, 0);

        // 作ったベクトルと望む移動速度から移動してくれるベクトルを作る
        var velocity = direction * moveSpeed;

        // 現状の位置情報から移動してくれるベクトルを使って移動した後の位置情報を作る
        transform.position += velocity;


        //キーが入力されていたら
        if (Mathf.Abs(horizontalInputKey) > 0.05f)
        {
            //Walkパラメータフラグを立てる
            animator.SetBool("Walk", true);
            //SEの音量を戻す
            audioSource.volume = 1;
        }
        else
        {
            //Walkパラメータフラグを戻す
            animator.SetBool("Walk", false);
            //SEの音量を0にして、無音にする
            audioSource.volume = 0;
        }


        //キーの入力情報を元に左右反転
        if (horizontalInputKey > 0.5f)
        {
            transform.localScale = new Vector3(6, 6, 1);//右向き
        }
        else if (horizontalInputKey < -0.5f)
        {
            transform.localScale = new Vector3(-6, 6, 1);//左向き
        }
    }

    //歩く音のメソッド
    public void WalkSE()
    {
        //再生
        audioSource.PlayOneShot(walkSE);
    }
}
