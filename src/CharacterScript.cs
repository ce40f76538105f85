/*
 * Drives the character-selection screen by toggling three character models and their name labels
 * so that one pair is on show, and by saving whichever model is visible as the chosen character in
 * the score manager. On enable, the shown pair comes from the stored character number (0, 1 or 2),
 * and that character's button sprite is marked selected. The Select… methods only change what is
 * previewed; nothing is saved until SelectButton runs. Awake asks two ad services to preload an
 * interstitial so that one may be ready when a later screen shows it.
 */
using UnityEngine;

public class CharacterScript : MonoBehaviour {
	
	public ScoreManager scoreManagerScript;
	public UISprite mainUnselected;
	public UISprite chinessUnselected;
	public UISprite girlUnselected;
	public GameObject mainCharacter;
	public GameObject chinessCharacter;
	public GameObject girlCharacter;
	public GameObject mainCharacterName;
	public GameObject chinessCharacterName;
	public GameObject girlCharacterName;
	void Awake()
	{
		ChartBoostAndroid.cacheInterstitial(null);
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnEnable()
	{
		// The stored number maps 0 to main, 1 to chiness and 2 to girl; any other value leaves
		// every object and sprite as it was. Only the chosen button's sprite is set here, so the
		// other two keep whatever sprite they already had.
		if(scoreManagerScript.GetCharacterNumber() == 0){
			mainCharacter.SetActiveRecursively(true);
			mainCharacterName.SetActiveRecursively(true);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			mainUnselected.spriteName = "selected_bnt";
		}else if(scoreManagerScript.GetCharacterNumber() == 1){
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(true);
			chinessCharacterName.SetActiveRecursively(true);
			girlCharacter.SetActiveRecursively(false);
			girlCharacterName.SetActiveRecursively(false);
			chinessUnselected.spriteName = "selected_bnt";
		}else if(scoreManagerScript.GetCharacterNumber() == 2){
			mainCharacter.SetActiveRecursively(false);
			mainCharacterName.SetActiveRecursively(false);
			chinessCharacter.SetActiveRecursively(false);
			chinessCharacterName.SetActiveRecursively(false);
			girlCharacter.SetActiveRecursively(true);
			girlCharacterName.SetActiveRecursively(true);
			girlUnselected.spriteName = "selected_bnt";
		}
	}
	/// <summary>
	/// Preview only: shows this model and name and hides the other two pairs, while the stored
	/// choice and the button sprites wait for SelectButton.
	/// </summary>
	public void SelectMainCharacter()
	{
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(true);
		mainCharacterName.SetActiveRecursively(true);
	}
	public void SelectChinessCharacter()
	{
		chinessCharacter.SetActiveRecursively(true);
		chinessCharacterName.SetActiveRecursively(true);
		girlCharacter.SetActiveRecursively(false);
		girlCharacterName.SetActiveRecursively(false);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	public void SelectGirlCharacter()
	{
		chinessCharacter.SetActiveRecursively(false);
		chinessCharacterName.SetActiveRecursively(false);
		girlCharacter.SetActiveRecursively(true);
		girlCharacterName.SetActiveRecursively(true);
		mainCharacter.SetActiveRecursively(false);
		mainCharacterName.SetActiveRecursively(false);
	}
	/// <summary>
	/// Saves the model that is active now, checking main, then girl, then chiness, and saves
	/// nothing if none is active. Example: after SelectGirlCharacter only girlCharacter is active,
	/// so SetCharacter(2) runs and only the girl button shows "selected_bnt".
	/// </summary>
	public void SelectButton()
	{
		if(mainCharacter.active)
		{
			scoreManagerScript.SetCharacter(0);
			mainUnselected.spriteName = "selected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";
		}
		else if(girlCharacter.active)
		{
			scoreManagerScript.SetCharacter(2);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "selected_bnt";
			chinessUnselected.spriteName = "unselected_bnt";
		}
		else if(chinessCharacter.active)
		{
			scoreManagerScript.SetCharacter(1);
			mainUnselected.spriteName = "unselected_bnt";
			girlUnselected.spriteName = "unselected_bnt";
			chinessUnselected.spriteName = "selected_bnt";
		}
	}
}
