/*
 * Moves a Rigidbody2D from MoveDir and isButtonJump, set by other scripts: each Update sets
 * horizontal velocity to MoveDir times Speed and, on a pending request while grounded, vertical
 * velocity to JumpSpeed. Collision callbacks maintain isGrounded, and entering FurGameManager's
 * DoorEnterColObj calls SetRetryButton once.
 */
using UnityEngine;

// ふわふわの移動とジャンプ（入力は MofuCharCon から）

public class PlayerController : MonoBehaviour {

	public float Speed = 3f;			// 歩く速さ
	public float JumpSpeed = 8f;		// ジャンプの初速
	public float MoveDir;				// 左右の入力（-1～1）
	public bool isButtonJump;			// ジャンプ要求
	public bool isGrounded;				// 足場の上
	public float JumpButtonTimer;		// スティックジャンプの連続防止（MofuCharCon が使う）
	public bool isPushButton;			// ボタン押下中（FurButtonScript が使う）

	private Rigidbody2D rb;
	private FurGameManager LinkFurGameManager;
	private bool isGoal;

	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		LinkFurGameManager = (FurGameManager)FindObjectOfType (typeof(FurGameManager));
	}

	void Update () {
		Vector2 v = rb.velocity;
		v.x = MoveDir * Speed;
		// 接地中だけ一回ジャンプ
		if (isButtonJump) {
			// Cleared even in the air, so a press while airborne is dropped, not saved for
			// landing.
			isButtonJump = false;
			if (isGrounded) {
				v.y = JumpSpeed;
				isGrounded = false;
			}
		}
		rb.velocity = v;
	}

	// 落下が止まっていれば足場の上（壁に触れているだけなら落下は止まらない）
	void OnCollisionEnter2D (Collision2D col) {
		isGrounded = Mathf.Abs (rb.velocity.y) < 0.01f;
	}

	void OnCollisionStay2D (Collision2D col) {
		isGrounded = Mathf.Abs (rb.velocity.y) < 0.01f;
	}

	void OnCollisionExit2D (Collision2D col) {
		isGrounded = false;
	}

	// 開いた扉に入ったら一度だけ
	void OnTriggerEnter2D (Collider2D col) {
		if (!isGoal && col.gameObject == LinkFurGameManager.DoorEnterColObj) {
			isGoal = true;
			LinkFurGameManager.SetRetryButton ();
		}
	}
}
