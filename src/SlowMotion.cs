using UnityEngine;

/// <summary>
/// Keys set the time scale: up 0.1, down 0.5, space back to normal speed.
/// </summary>
public class SlowMotion : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{


	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			Time.timeScale = 0.1f;
		}

		if (Input.GetKey(KeyCode.DownArrow))
		{
			Time.timeScale = 0.5f;
		}

		if (Input.GetKey(KeyCode.Space))
		{
			Time.timeScale = 1;
		}


	}
}
