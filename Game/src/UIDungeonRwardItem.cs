/*
 * Shows one monthly reward row: the first two reward values as text and a fixed box count of one.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDungeonRwardItem : MonoBehaviour
{
	public Text textDungeonDiamondCount;
	public Text textDiamondCount;
	public Text textBoxCount;

	public void Init(DungeonmonthConfigItem cfg) {
		textDungeonDiamondCount.text = cfg.reward[0].ToString();
		textDiamondCount.text = cfg.reward[1].ToString();
		textBoxCount.text = "1";
	}
}
