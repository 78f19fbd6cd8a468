/*
 * Builds the unit screen's plates and edits the party. ShowUnitWindow rebuilds the party plates,
 * and for types 1 to 3 it also rebuilds the list plates. SetMemberID and SwichMember write a new
 * party through GetState.SetAdventureMenber and then rebuild. The two plate lists let each rebuild
 * destroy the old plates first.
 */
using UnityEngine;
using System.Collections.Generic;

// 兵士一覧ウィンドウ：パーティー枠のプレートと所持兵士のプレートを作る
public class UnitWindowController : MonoBehaviour {

	public GameObject	unitListWindow;
	public int			choseUnitIndex	= -1;	//選択中のパーティー枠
	public int			choseUnitID		= -1;	//選択中の兵士ID
	public int			SetMembar;				//「入れる」で兵士が入る枠
	public bool			JoinFlg;

	public GameObject	platePrefab;			//UnitPlate を持つプレート（シーンでは非表示）
	public GameObject	partyGrid;
	public GameObject	partyStartPlate;
	public GameObject	listGrid;
	public GameObject	listStartPlate;
	public MenberCheckWindowControoler menberCheckWindow;

	private float		margin			= 0.47f;
	private int			listType		= 0;	//一覧のタイプ（未表示なら0）
	private List<UnitPlate> partyPlates	= new List<UnitPlate>();
	private List<UnitPlate> unitPlates	= new List<UnitPlate>();

	//type 0 はパーティー枠だけ作り直す。1-3 は一覧も作り直す
	public void ShowUnitWindow(int type)
	{
		GetState.GetUnitData();

		DellPlate(partyPlates);
		int[] member = GetState.GetStartMember(GlobalParam.playerPartyNum);
		int row = 0;
		// Empty slots (-1) get no plate and leave row unchanged, so plates stack without gaps
		// while listIndex keeps the slot number plus one: members {5, -1, 8} give rows 0 and 1
		// with listIndex 1 and 3.
		for (int slot = 0; slot < member.Length; slot++) {
			if (member[slot] != -1) {
				int index = GetState.unitDataList.FindIndex(u => u.ID == member[slot]);
				partyPlates.Add(MakePlate(partyGrid, partyStartPlate, row, slot + 1, index, 0));
				row++;
			}
		}

		if (type == 0) {
			return;
		}
		listType = type;
		JoinFlg = (type == 2);

		DellPlate(unitPlates);
		// At most 7 list plates are made, each with dataIndex equal to its row.
		for (int i = 0; i < GetState.unitDataList.Count && i < 7; i++) {
			UnitPlate plate = MakePlate(listGrid, listStartPlate, i, 0, i, type);
			plate.StartUpDateCoroutine();
			unitPlates.Add(plate);
		}
	}

	//ShopControoler.generateItemPlate と同じ並べ方
	private UnitPlate MakePlate(GameObject grid, GameObject startPlate, int row, int listIndex, int dataIndex, int type)
	{
		GameObject plateObj = Instantiate(platePrefab);
		plateObj.SetActive(true);
		// The scale is reset after parenting and the world position is set last, so the row lands
		// margin times row below startPlate.
		plateObj.transform.parent = grid.transform;
		plateObj.transform.localScale = new Vector3(1f, 1f, 1f);
		plateObj.transform.position = new Vector3(startPlate.transform.position.x, startPlate.transform.position.y - margin * row, startPlate.transform.position.z);
		UnitPlate plate = plateObj.GetComponent<UnitPlate>();
		plate.posIndex = row;
		plate.startPlate = startPlate;
		plate.unitWindowControoler = this;
		plate.InstancePlate(listIndex, dataIndex, type);
		return plate;
	}

	private void DellPlate(List<UnitPlate> plates)
	{
		foreach (UnitPlate plate in plates) {
			Destroy(plate.gameObject);
		}
		plates.Clear();
	}

	//入れ替え確認：slot に unitID が入ったパーティーを見せる
	public void OpenChangeUnitCheckWindow(int slot, int unitID)
	{
		GlobalParam.WindowOpenFlg = true;
		int outUnitID = GetState.GetStartMember(GlobalParam.playerPartyNum)[slot];
		menberCheckWindow.gameObject.SetActive(true);
		menberCheckWindow.WindowOpen(PartyWith(slot, unitID), unitID, outUnitID);
	}

	//slot に unitID が入ったパーティー。別の枠にいたら、そこへ出ていく兵士が入る
	private int[] PartyWith(int slot, int unitID)
	{
		int[] party = GetState.GetStartMember(GlobalParam.playerPartyNum);
		int outUnitID = party[slot];
		// Example: party {5, 8, -1}, slot 0 and unitID 8 give {8, 5, -1}; with unitID 9, which is
		// not in the party, only the slot changes, giving {9, 8, -1}.
		for (int i = 0; i < party.Length; i++) {
			if (party[i] == unitID) {
				party[i] = outUnitID;
			}
		}
		party[slot] = unitID;
		return party;
	}

	//ボタンを通常の見た目に戻す（0 パーティー枠, 1 兵士一覧）
	public void ButtanCancel(int list)
	{
		// Party plates always get the Change label; list plates get Join only when the list was
		// last shown with type 2.
		int type = (list == 0) ? 0 : listType;
		foreach (UnitPlate plate in (list == 0) ? partyPlates : unitPlates) {
			//ボスのボタンは非表示
			if (!plate.button.activeSelf) {
				continue;
			}
			plate.button.GetComponent<UIButton>().defaultColor = plate.buttonColor[2];
			plate.button.GetComponentInChildren<UILabel>().effectColor = plate.buttonColor[3];
			if (GlobalParam.langage == 0) {
				plate.buttonText[0].text = (type == 2) ? "入れる" : "入れ替え";
			} else {
				plate.buttonText[0].text = (type == 2) ? "Join" : "Change";
			}
		}
	}

	public void SetMemberID(int unitID)
	{
		GetState.SetAdventureMenber(PartyWith(SetMembar, unitID));
		// Rebuilds with the last list type. If no list has been shown yet, listType is 0 and only
		// the party plates are rebuilt.
		ShowUnitWindow(listType);
	}

	public void SwichMember(int[] data)
	{
		GetState.SetAdventureMenber(data);
		ShowUnitWindow(listType);
	}
}
