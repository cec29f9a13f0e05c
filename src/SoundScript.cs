/*
 * Plays one-shot sounds and pooled particle effects. Awake makes three hidden copies of each
 * effect prefab under EffObj, and PlayEff reuses them in turn: it places a copy, may rescale it,
 * plays it and may hide it after a delay.
 */
using UnityEngine;
using System.Collections;

public class SoundScript : MonoBehaviour
{
	//サウンドの保管場所
	public AudioClip[] AudioClipSound;
	//エフェクトのプレハブ
	public GameObject[] Eff;
	public GameObject EffObj;
	/// <summary>
	/// Rows are effect prefab indices; columns are the three copies of that prefab.
	/// </summary>
	private GameObject[,] EffClone;
	/// <summary>
	/// Holds the next copy to use for each effect. PlayEff wraps it to 0 on reaching 3, so the
	/// copies go 0, 1, 2, 0.
	/// </summary>
	private int[] Num;

	/// <summary>
	/// フラグ
	/// </summary>
	private bool isFootStep = true;
	private bool isJumpSound = true;
	// Use this for initialization
	void Awake ()
	{
		EffClone = new GameObject[Eff.Length, 3];
		Num = new int[Eff.Length];
		SetEff ();
	}

	void Start ()
	{	
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void PlayCoinSound ()
	{
	}

	public void PlaySound (int a, float vol)
	{
		GetComponent<AudioSource> ().PlayOneShot (AudioClipSound [a], vol);
	}

	public void PlayEff (Vector3 pos, int a, float tim, float scale)
	{
		// The effect is lifted 0.1 on y. The index a must be below Eff.Length.
		pos.y += 0.1f;
		if (Num [a] >= EffClone.GetLength (1)) {
			Num [a] = 0;
		}
		EffClone [a, Num [a]].transform.position = pos;
		EffClone [a, Num [a]].SetActive (true);
		//エフェクトを再度セットする
		if (scale > 0) {
			// This runs only for a positive scale; otherwise the copy keeps its scale from its
			// last use.
			Vector3 lp = EffClone [a, Num [a]].gameObject.transform.localScale;
			lp.x = scale;
			lp.y = scale;
			lp.z = scale;
			EffClone [a, Num [a]].gameObject.transform.localScale = lp;
		}
		EffClone [a, Num [a]].GetComponent<ParticleSystem> ().Play ();
		// If tim is zero or less, the copy stays active after playing until EffNumFals hides it.
		if (tim > 0) {
			StartCoroutine (CoPlayEff (EffClone [a, Num [a]], tim));
		}
		Num [a]++;
	}

	private IEnumerator CoPlayEff (GameObject go, float tim)
	{
		yield return new WaitForSeconds (tim);
		go.SetActive (false);
	}

	/// <summary>
	/// Stops the particles of every copy but leaves the copies active, unlike EffNumFals, which
	/// deactivates all copies of one effect.
	/// </summary>
	public void  StopEff ()
	{
		for (int i = 0; i < EffClone.GetLength (0); i++) {
			for (int j = 0; j < EffClone.GetLength (1); j++) {
				EffClone [i, j].GetComponent<ParticleSystem> ().Stop ();
			}
		}
	}

	public void EffFals ()
	{

	}

	public  void EffNumFals (int j)
	{
		for (int i = 0; i < EffClone.GetLength (1); i++) {
			EffClone [j, i].SetActive (false);
		}
	}

	/// <summary>
	/// エフェクトを呼び出す。
	/// </summary>
	private void SetEff ()
	{
		for (int i = 0; i < EffClone.GetLength (0); i++) {
			for (int j = 0; j < EffClone.GetLength (1); j++) {
				EffClone [i, j] = Instantiate (Eff [i]);
				EffClone [i, j].transform.parent = EffObj.transform;
				EffClone [i, j].SetActive (false);
			}
		}
	}
}
