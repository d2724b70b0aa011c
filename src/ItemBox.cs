/*
 * Keeps a fixed row of item slots: a picked-up item number goes into the first empty slot and is
 * saved to PlayerPrefs under a main key and a backup key. A short dim-and-fly animation plays
 * before the slots are redrawn. Start resets or restores the saved state, then draws the slots
 * through SetBoxItem. Tapping a slot marks one held item as in use through ItemFlag, and
 * DelItemBox and SetItemReturn take an item out or put it back. Item number 0 doubles as the
 * empty-slot marker, and ItemSprite[0] is its picture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace NewYearName
{
    public class ItemBox : MonoBehaviour {
	    //ボックス収容しているアイテム画像オブジェクト配列
	    public GameObject[] ItemBoxObj;
	    /// <summary>
	    /// Item number held by each slot, parallel to ItemBoxObj; 0 means the slot is empty.
	    /// </summary>
	    public int[] BoxItemNum;
	    //獲得アイテム数配列
	    public int[] ItemNum;
	    //アイテムスプライト配列
	    public Sprite[] ItemSprite;
	    //アイテム獲得箇所の配列
	    public int[] GetItemButtonNum;
	    //アイテム使用フラグ
	    public int[] ItemFlag;
	    //ゲームマネージャーリンク
	    public GuiManager LinkGuiManager;
	    //サウンドスクリプトリンク
	    public SoundScript LinkSoundScript;
	    //黒塗り画像
	    public GameObject BlackImage;
	    //アイテム取得画像
	    public GameObject GetItemImage;
	    //キャンバスオブジェクト
	    public GameObject CanvasObj;
	    //キャンバス上のポイント座標
	    Vector2 ViewportPoint;
	    //タッチしたポジション座標
	    Vector2 TouchPoint;
	    //アイテムボックスのポジション
	    public GameObject[] ItemBoxPosImage;
	
	    //拡張アイテム用
	    public Sprite[] AppleItemSprite;
	
	    /// <summary>
	    /// When true, lets PushItemBoxButton act even while LinkGuiManager.isMove is false.
	    /// </summary>
	    public bool isItemBoxSelect = false;
	
	    public GameObject ItemTestImage;

        /// <summary>
        /// Its local position is the point where a picked-up item pauses before flying to its slot.
        /// </summary>
        public GameObject ItemGetPosObj;

        //セーブ用キー
        string SaveName = "NewYearSaveName";

	    // Start is called before the first frame update
	    void Start () {
		    // ItemFlag and ItemNum are indexed by item number and BoxItemNum by slot, so item
		    // numbers must stay below ItemSprite.Length.
		    ItemFlag = new int[ItemSprite.Length];
		    BoxItemNum = new int[ItemBoxObj.Length];
		    ItemNum = new int[ItemSprite.Length];
		    // ResetData 1 wipes the saved keys, -1 copies the Debug keys into both the main and
		    // backup keys, and any other value loads the normal save.
		    int ResetData = PlayerPrefs.GetInt("ResetData" + SaveName, 0);
		    if (ResetData == 1){
			    // The arrays were just allocated as zeros, so only the saved keys need clearing
			    // here.
			    for (int i = 0; i <  BoxItemNum.Length; i++)
			    {
				    PlayerPrefs.SetInt("BoxItemNum" + SaveName + i, 0);
				    PlayerPrefs.SetInt("BoxItemNumBak" + SaveName + i, 0);
			    }
			    for (int i = 0; i <  ItemNum.Length; i++)
			    {
				    PlayerPrefs.SetInt("ItemNum" + SaveName + i, 0);
				    PlayerPrefs.SetInt("ItemNumBak" + SaveName + i, 0);
			    }
		    }else if (ResetData == -1){
			    for (int i = 0; i <  BoxItemNum.Length; i++)
			    {
				    BoxItemNum[i] = PlayerPrefs.GetInt("DebugBoxItemNum" + SaveName + i, 0);
				    PlayerPrefs.SetInt("BoxItemNum" + SaveName + i, BoxItemNum[i]);
				    PlayerPrefs.SetInt("BoxItemNumBak" + SaveName + i, BoxItemNum[i]);
			    }
			    for (int i = 0; i <  ItemNum.Length; i++)
			    {
				    ItemNum[i] = PlayerPrefs.GetInt("DebugItemNum" + SaveName + i, 0);
				    PlayerPrefs.SetInt("ItemNum" + SaveName + i, ItemNum[i]);
				    PlayerPrefs.SetInt("ItemNumBak" + SaveName + i, ItemNum[i]);
			    }
		    }else{
			    for (int i = 0; i <  BoxItemNum.Length; i++)
			    {
				    // A main key that reads 0 falls back to its backup key, so a slot saved as
				    // empty in both stays 0.
				    BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNum" + SaveName + i, 0);
				    if (BoxItemNum[i] == 0){
					    BoxItemNum[i] = PlayerPrefs.GetInt("BoxItemNumBak" + SaveName + i, 0);
				    }
			    }
			    for (int i = 0; i <  ItemNum.Length; i++)
			    {
				    ItemNum[i] = PlayerPrefs.GetInt("ItemNum" + SaveName + i, 0);
				    if (ItemNum[i] == 0){
					    ItemNum[i] = PlayerPrefs.GetInt("ItemNumBak" + SaveName + i, 0);
				    }
			    }
		    }
		    SetBoxItem();
	    }
	
	    // Update is called once per frame
	    void Update () {
		
	    }
	
	    //アイテム取得
	    public void GetItemSound(){
		    LinkSoundScript.PlaySound(6, 1.0f);
	    }
		
	    //アイテム使用（選択）
	    public void SelectItemSound(){
		    LinkSoundScript.PlaySound(23, 0.5f);
	    }
	
	    //アイテムをゲットする処理
	    public void GetItem(int a){
		    //アイテムボックスが空かどうか
		    int BoxEmptyNum = -1;
		    // A free slot is found by BoxItemNum, which is set at once; the slot's sprite changes
		    // only when the pick-up animation ends.
		    for (int i = 0; i <  ItemBoxObj.Length; i++){
			    // BoxEmptyNum stays -1 when every slot is full, and then nothing is recorded,
			    // saved or played.
			    if (BoxItemNum[i] == 0){
				    BoxEmptyNum = i;
				    break;
			    }
		    }
		    //アイテムボックスに空きがあれば
		    if (BoxEmptyNum > -1){
			    //画像・フラグを入れる
			    ItemNum[a] = 1;
			    PlayerPrefs.SetInt("ItemNum" + SaveName + a, ItemNum[a]);	//アイテムを取得してるフラグをセーブ
			    PlayerPrefs.SetInt("ItemNumBak" + SaveName + a, ItemNum[a]);	//アイテムを取得してるフラグをセーブ
			    // The slot stores the item number itself, which also picks the sprite; e.g. a = 3
			    // with slot 2 free sets BoxItemNum[2] = 3 and shows ItemSprite[3].
			    BoxItemNum[BoxEmptyNum] = a;
			    GetItemImage.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[BoxEmptyNum]];
				
			    //拡張アイテムをオフに
			    GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(false);
			    GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(false);
			    GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(false);
			
			    //拡張アイテム
			    if (BoxItemNum[BoxEmptyNum] == 101){
				    GetItemImage.transform.Find("ItemAttackEff").gameObject.SetActive(true);
			    }else if (BoxItemNum[BoxEmptyNum] == 102){
				    GetItemImage.transform.Find("ItemElecEff").gameObject.SetActive(true);
			    }else if (BoxItemNum[BoxEmptyNum] == 106){
				    GetItemImage.transform.Find("ItemFireSmall").gameObject.SetActive(true);
			    }
				
			    PlayerPrefs.SetInt("BoxItemNum" + SaveName + BoxEmptyNum, BoxItemNum[BoxEmptyNum]);		//ボックスに入っているアイテム番号をセーブ
			    PlayerPrefs.SetInt("BoxItemNumBak" + SaveName + BoxEmptyNum, BoxItemNum[BoxEmptyNum]);		//ボックスに入っているアイテム番号のバックアップをセーブ
			    //効果音
			    GetItemSound();
			    // The slot data and save are already written here; the coroutine only moves the
			    // picture and redraws the slots at its end.
			    StartCoroutine(CoGetItem(a, BoxEmptyNum));
		    }else{
			    //ボックスが一杯
		    }
	    }
	
	    //アイテム演出
	    IEnumerator CoGetItem(int a, int box){
			
		    // The pointer position becomes a 0..1 viewport point and then a canvas offset from
		    // centre, so the item starts under the tap.
		    ViewportPoint = Camera.main.ScreenToViewportPoint(Input.mousePosition);
		    TouchPoint = ViewportPoint;
		    Vector2 WorldObject_ScreenPosition = WorldObjectScreenPosition(TouchPoint, CanvasObj);
		    GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = WorldObject_ScreenPosition;	
			
		    Vector2 getp = ItemGetPosObj.GetComponent<Image>().rectTransform.localPosition;
			
		    BlackImage.SetActive(true);
		    GetItemImage.SetActive(true);
		    float timer = 0.0f;
		    Color c = BlackImage.GetComponent<Image>().color;
		    c.a = 0;
		
		    // Timer rises by 5 per second, so this phase takes about 0.2 s; the dimming alpha
		    // peaks at 0.7, and scale and position follow the same timer from the tap point to
		    // getp.
		    while (timer < 1){
			    timer += Time.deltaTime * 5;
			    // Clamping makes the last frame land exactly at full scale and on getp.
			    if (timer > 1){
				    timer = 1;
			    }
			    c.a = timer * 0.7f;
			    BlackImage.GetComponent<Image>().color = c;
				
			    GetItemImage.transform.localScale = new Vector3(timer, timer, timer);
				
			    Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
			    vec.x = Mathf.Lerp(WorldObject_ScreenPosition.x, getp.x, timer);
			    vec.y = Mathf.Lerp(WorldObject_ScreenPosition.y, getp.y, timer);
			    GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;
			
			    yield return 0;
		    }
		
		    // The enlarged item stays at getp for one second.
		    yield return new WaitForSeconds(1.0f);
		
		    // Timer is 1 here, so the second loop starts at getp and, as timer falls to 0, ends on
		    // the slot's position at zero scale.
		    Vector2 boxp = ItemBoxPosImage[box].GetComponent<Image>().rectTransform.localPosition;
		    ItemTestImage.GetComponent<Image>().rectTransform.anchoredPosition = boxp;
		
		    while (timer > 0){
			    timer -= Time.deltaTime * 5;
			    if (timer < 0){
				    timer = 0;
			    }
			    c.a = timer * 0.7f;
			    BlackImage.GetComponent<Image>().color = c;
				
			    GetItemImage.transform.localScale = new Vector3(timer, timer, timer);
				
			    Vector2 vec = GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition;
			    vec.x = Mathf.Lerp(boxp.x, getp.x, timer);
			    vec.y = Mathf.Lerp(boxp.y, getp.y, timer);
			    GetItemImage.GetComponent<Image>().rectTransform.anchoredPosition = vec;
			
			    yield return 0;
		    }

		    // Once the picture is hidden, SetBoxItem shows the new sprite in its slot.
		    BlackImage.SetActive(false);
		    GetItemImage.SetActive(false);
			
		    SetBoxItem();
	    }
	
	    //アイテムボックスのアイテム
	    void SetBoxItem(){
		    // Only switches effect children on; DelItemBox is where they are turned off.
		    for (int i = 0; i <  ItemBoxObj.Length; i++){
				// An empty slot holds 0 and so shows ItemSprite[0].
				ItemBoxObj[i].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[BoxItemNum[i]];
				//拡張アイテム
				if (BoxItemNum[i] == 101){
					ItemBoxObj[i].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(true);
				}else if (BoxItemNum[i] == 102){
					ItemBoxObj[i].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(true);
				}else if (BoxItemNum[i] == 106){
					ItemBoxObj[i].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(true);
				}
		    }
		
	    }
	
	
	    //アイテムボックスボタン
	    public void PushItemBoxButton(int a){
		    // Taps are ignored unless LinkGuiManager.isMove or isItemBoxSelect is true.
		    if (!LinkGuiManager.isMove && !isItemBoxSelect){
			    return;
		    }
		
		    // Empty slots do nothing and play no sound.
		    if (BoxItemNum[a] != 0){
			    //アイテム使用
			    if (ItemBoxObj[a].transform.Find("UseImage").gameObject.activeSelf){
				    // Tapping the selected slot again deselects it and clears its item's flag.
				    ItemBoxObj[a].transform.Find("UseImage").gameObject.SetActive(false);
				    SetItemUseFlag(BoxItemNum[a], 0);
			    }else{
				    // Otherwise every selected slot is cleared first, so at most one slot is
				    // marked in use at a time.
				    for (int i = 0; i <  ItemBoxObj.Length; i++){
					    if (ItemBoxObj[i].transform.Find("UseImage").gameObject.activeSelf){
						    ItemBoxObj[i].transform.Find("UseImage").gameObject.SetActive(false);
						    SetItemUseFlag(BoxItemNum[i], 0);
					    }
				    }
				    ItemBoxObj[a].transform.Find("UseImage").gameObject.SetActive(true);
				    SetItemUseFlag(BoxItemNum[a], 1);
			    }
			    SelectItemSound();
		    }
	    }
	
	    //アイテム使用フラグ
	    void SetItemUseFlag(int num, int flag){
		    // Indexed by item number, not by slot.
		    ItemFlag[num] = flag;
	    }
	
	    //キャンバスオブジェクトのポジションを出す
	    Vector2 WorldObjectScreenPosition(Vector2 vp, GameObject ro){
		    RectTransform CanvasRect = ro.GetComponent<RectTransform> ();
		    Vector2 ScreenPosition = Vector2.zero;
		
		    // A viewport value of 0..1 maps to minus half through plus half of the canvas size;
		    // e.g. width 800 and vp.x 0.75 give 0.75 * 800 - 400 = 200.
		    ScreenPosition.x = vp.x * CanvasRect.sizeDelta.x - (CanvasRect.sizeDelta.x * 0.5f);
		    ScreenPosition.y = vp.y * CanvasRect.sizeDelta.y - (CanvasRect.sizeDelta.y * 0.5f);
		    return ScreenPosition;
	    }
	
	    //アイテム獲得ボタンを押した時（ステッカー・拡張アイテム用）
	    public bool CheckGetItem(int a){
		    bool ret = false;
		    // Index 0 is skipped; the result is true if any later entry equals a.
		    for (int i = 1; i < GetItemButtonNum.Length; i++){
			    if (a == GetItemButtonNum[i]){
				    ret = true;
			    }
		    }
		
		    return ret;
	    }
	
	    //時限式アイテム獲得
	    public void StartGetItem(int a){
		    for (int i = 1; i < GetItemButtonNum.Length; i++){
			    // The matching index is the item number passed to GetItem, so each equal entry
			    // triggers its own pick-up.
			    if (a == GetItemButtonNum[i]){
				    //アイテムをゲット
				    GetItem(i);
			    }
		    }
	    }
	
	    //アイテムボックスが空いているか確認
	    public bool CheckItemBoxEmpty(){
		    // Same empty-slot test that GetItem uses, so a true result means the next GetItem will
		    // store the item.
		    bool ret = false;
		    for (int i = 0; i <  ItemBoxObj.Length; i++){
			    if (BoxItemNum[i] == 0){
				    ret = true;
				    break;
			    }
		    }
		    return ret;
	    }
	
	    //ボックスからアイテムを削除
	    public void DelItemBox(int itemnum){
		    ItemNum[itemnum] = 2;	//ゲームの間だけ取得したフラグを立てる
		    PlayerPrefs.SetInt("ItemNum" + SaveName + itemnum, ItemNum[itemnum]);	//アイテムを取得してるフラグをセーブ
		    PlayerPrefs.SetInt("ItemNumBak" + SaveName + itemnum, ItemNum[itemnum]);	//アイテムを取得してるフラグをセーブ
		    //アイテムボックスのフラグをなしに
		    int boxnum = 0;
		    // The search starts at slot 1; if no slot from 1 onward holds itemnum, boxnum stays 0
		    // and slot 0 is the one emptied.
		    for (int i = 1; i < BoxItemNum.Length; i++){
			    if (BoxItemNum[i] == itemnum){
				    //アイテム番号に合わせたボックス番号を取得
				    boxnum = i;
				    break;
			    }
		    }
		    BoxItemNum[boxnum] = 0;
		    PlayerPrefs.SetInt("BoxItemNum" + SaveName + boxnum, BoxItemNum[boxnum]);		//ボックスに入っているアイテム番号をセーブ
		    PlayerPrefs.SetInt("BoxItemNumBak" + SaveName + boxnum, BoxItemNum[boxnum]);		//ボックスに入っているアイテム番号のバックアップをセーブ
		    //アイテムボックスを空に
		    ItemBoxObj[boxnum].transform.Find("ItemImage").gameObject.GetComponent<Image>().sprite = ItemSprite[0];
		    // Also hides the use marker and all three effect children, which SetBoxItem would not
		    // turn off.
		    ItemBoxObj[boxnum].transform.Find("UseImage").gameObject.SetActive(false);
		    ItemBoxObj[boxnum].transform.Find("ItemImage/ItemAttackEff").gameObject.SetActive(false);
		    ItemBoxObj[boxnum].transform.Find("ItemImage/ItemElecEff").gameObject.SetActive(false);
		    ItemBoxObj[boxnum].transform.Find("ItemImage/ItemFireSmall").gameObject.SetActive(false);
		    //使用フラグを解除
		    ItemFlag[itemnum] = 0;
	    }
	
	    //一時的に使用したアイテムのボックスへの復帰
	    public void SetItemReturn(int itemnum){
		    // Runs a full pick-up again: ItemNum goes from 2 back to 1, and the item enters the
		    // first empty slot, not necessarily its old one, with sound and animation; if the box
		    // is full it is not put back.
		    GetItem(itemnum);
	    }
    }
}
