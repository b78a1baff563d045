/*
 * Connects an upgrade panel to a carousel. Only the background drags the carousel camera and
 * forwards events to it. Each slot button's message is aimed at one target.
 */
using UnityEngine;

//パネルで仕様するボタンの操作をカルーセルで実装する
public class UpgradePanel : MonoBehaviour
{
	public GameObject[] items;			//アップグレードの説明画面のGameObject
	public GameObject[] buttons;			//スロットを選択するボタンのGameObject
	public GameObject backgound;			//バックグラウンドのGameObject
	
	//Carousel側のPanelオブジェクトを設置
	public virtual void setCarouselObject(GameObject carousel) {
		backgound.GetComponent<UIDragCamera>().draggableCamera = carousel.GetComponent<UIDraggableCamera>();
		backgound.GetComponent<UIForwardEvents>().target = carousel;
	}
	
	//伝えるButtonMessageが伝えるのオブジェクトを指定する
	public virtual void setButtonMessageTarget(GameObject target) {
		// Only buttons get the target. The items array is not read here.
		for(int i = 0; i < buttons.Length; ++i)
		{
			buttons[i].GetComponent<UIButtonMessage>().target = target;
		}
	}
}
