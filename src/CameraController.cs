/*
 * Eases this camera toward a point 12 units behind and 3 above the Player, and scrolls the
 * background material's texture in proportion to how far the camera has moved from its starting
 * position. It also plays clips by index from the FurGameManager's AudioClipSound array.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {

	public Transform Player;
	Camera mycam;
	public Material BGMat;
	FurGameManager LinkFurGameManager;

	public float m_speed = 0.1f;
	Vector3 OriCamPos = Vector3.zero;
	Vector2 CamPos = Vector2.zero;

	public void Start ()
	{
		LinkFurGameManager = (FurGameManager)(FindObjectOfType (typeof(FurGameManager)));
		mycam = GetComponent<Camera>();

		m_speed = 2f;
		OriCamPos = Camera.main.transform.position; //初期カメラポジションを取得
	}
	
	//LateUpdateは、キャラクタの動きに連動させたくないので、Updateにしておく
	public void Update ()
	{
		mycam.orthographicSize = 10f;
		
		if (Player) {

			Vector3 camPos = Player.position;
			camPos.z -= 12;

			camPos.y += 3f;
			
			// With m_speed 2 at 60 fps, each frame covers about 3.3% of the remaining distance.
			// While time is stopped, deltaTime is 0 and the camera stays put.
			transform.position = Vector3.Lerp (transform.position, camPos, m_speed * Time.deltaTime);

		}

		CamPos.x = transform.position.x - OriCamPos.x;
		CamPos.y = transform.position.y - OriCamPos.y;
		
		BGMat.mainTextureOffset = CamPos * 0.03f;
		
	}

	public void PlaySound(int a,float vol)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(LinkFurGameManager.AudioClipSound[a], vol);
	}
}
