/*
 * Serializable description of one bonus item, every value stored as a string; GameController uses
 * its loadPath to instantiate the bonus prefab.
 */
using UnityEngine;

[System.Serializable] 
public class BonusData {
	public BonusData(){}
	public string idx 				{ get; set; }
	public string type 				{ get; set; }
	public string name 				{ get; set; }
	public string tagName 			{ get; set; }
	public string loadPath 			{ get; set; }
	public string effectPath 		{ get; set; }
	public string score 			{ get; set; }
	public string speed 			{ get; set; }
	public string freq 				{ get; set; }
	public string maintainSec 		{ get; set; }
	public string downType 			{ get; set; }
}
