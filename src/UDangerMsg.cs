/*
 * Blinks a UISprite for view_time seconds after ViewMsg is called by ramping its alpha up and
 * down, then hides it.
 */
using UnityEngine;
public class UDangerMsg : MonoBehaviour
{
	private float elapsed_time;
	private bool bView;
	private UISprite sprite;
	private bool bPlus;
	public float view_time = 2f;

	void Start ()
	{
		this.sprite = base.GetComponent<UISprite>();
	}

	void Update ()
	{
		if (!bView)
			return;

		elapsed_time += Time.deltaTime;
		float alpha = this.sprite.alpha;
		if (bPlus) {
			// Alpha moves 4 units per second, so each fade between 0 and 1 takes 0.25 seconds.
			alpha += Time.deltaTime * 4f;
		} else {
			alpha -= Time.deltaTime * 4f;
		}
		if (alpha <= 0f) {
			alpha = 0f;
			bPlus = true;
		} else if (alpha >= 1f) {
			alpha = 1f;
			bPlus = false;
		}
		this.sprite.alpha = alpha;

		if (this.elapsed_time > view_time) {
			bView = false;
			// Resets alpha to 1, so the next ViewMsg starts from fully opaque.
			this.sprite.color = new Color(1f,1f,1f,1f);
			this.elapsed_time = 0f;
			SetEnable();
		}
	}

	public void ViewMsg()
	{
		bView = true;
		this.elapsed_time = 0f;
		SetEnable();
	}

	private void SetEnable()
	{
		this.sprite.enabled = bView;
	}
}
