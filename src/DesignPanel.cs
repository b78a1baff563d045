/*
 * Wires a panel's item buttons and background to a carousel. setCarouselObject makes each of them
 * drag the carousel's camera and forward events to it. setButtonMessageTarget then points the
 * items' button messages at one object.
 */
using UnityEngine;

//パネルで仕様するボタンの操作をカルーセルで実装する
public class DesignPanel : MonoBehaviour
{
	public GameObject[] items;			//バックグラウンドと塗りボタンとシールボタンのGameObject
	public GameObject backgound;
	
	//Carousel側のPanelオブジェクトを設置
	public virtual void setCarouselObject(GameObject carousel) {
		for(int i = 0; i < items.Length; ++i)
		{
			items[i].GetComponent<UIDragCamera>().draggableCamera = carousel.GetComponent<UIDraggableCamera>();
			items[i].GetComponent<UIForwardEvents>().target = carousel;
		}
		
		backgound.GetComponent<UIDragCamera>().draggableCamera = carousel.GetComponent<UIDraggableCamera>();
		backgound.GetComponent<UIForwardEvents>().target = carousel;
	}
	
	//伝えるButtonMessageが伝えるのオブジェクトを指定する
	public virtual void setButtonMessageTarget(GameObject target) {
		// Only the items get a message target. The background drags and forwards events but sends
		// no button message.
		for(int i = 0; i < items.Length; ++i)
		{
			items[i].GetComponent<UIButtonMessage>().target = target;
		}
	}
}
