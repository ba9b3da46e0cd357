/*
 * Saves a new high score when this object is touched: if the HUD's collected-apple count beats the
 * stored high score, the count is stored and written to the device. An equal or lower count
 * changes nothing.
 */
using UnityEngine;

public class SetScore : MonoBehaviour {

	private TouchController touchController;

	private DataManager dataManager;

	private ChangeHUD changeHUD;

	void Start()
	{
		touchController = GameObject.Find("Touch Controller").GetComponent<TouchController>();

		dataManager = GameObject.Find ("Data Manager").GetComponent<DataManager>();

		changeHUD = GameObject.Find ("HUD").GetComponent<ChangeHUD>();
	}
	
	void Update()
	{
		if(touchController.isTouched(gameObject) == true)
		{
			if(dataManager.getHighScore() < changeHUD.collectedApples)
			{
				dataManager.setHighScore(changeHUD.collectedApples);

				dataManager.saveDataToDevice();
			}
		}
	}
}
