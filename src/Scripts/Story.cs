/*
 * Holds a story's ordered list of action elements with a selection cursor into it. Next finds the
 * selected element's position and steps forward, returning null when nothing follows. Lookups
 * among sibling story objects under the same parent are also provided.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;

public class Story : MonoBehaviour
{
	//アクションの要素たちをリストで保持しておく。
	[SerializeField] List<ActionElement> _elementList = new List<ActionElement>();
	//択一されたもの
	private ActionElement _selectedElement = null;

	void Start () {
	}

	//要素の個数
	public int Count
	{
		get{
			return _elementList.Count;
		}
	}

	//リストの参照を返す。
	public List<ActionElement> List
	{
		get{
			return _elementList;
		}
	}

	//要素へのアクセサ
	public ActionElement this[int index]{
		get{
			try {
				// An out-of-range index yields null instead of throwing.
				return _elementList[index];
			}
			catch {
				return null;
			}
		}
	}

	//一番最初の要素を返す関数
	public ActionElement First()
	{
		try {
			//一番最初
			_selectedElement = _elementList[0];
		}catch{
			_selectedElement = null;
		}
		return _selectedElement;
	}

	//選択中の次の要素を返す。
	public ActionElement Next()
	{
		try {
			//選択されている要素の添え字(index)を得る。
			int current = _elementList.IndexOf(_selectedElement);
			++current;
			_selectedElement = _elementList[current];
			return _selectedElement;
		}catch{
			return null;
		}
	}

	//現在の要素(選択されている要素）
	public ActionElement SelectedElement
	{
		get{
			return _selectedElement;
		}
		set{
			_selectedElement = value;
		}
	}



	//-----------------------------------------
	//Storyの個数
	public int childCound{
		get{
			return transform.parent.childCount;
		}
	}

	//選択してるStoryを返す。
	public GameObject select{
		get{
			int index = -1;
			// Matching by name keeps the last sibling sharing this object's name.
			for (int i = 0; i < transform.parent.childCount; i++) {
				if (this.gameObject.name == transform.parent.GetChild (i).name) {
					index = i;
				}
			}
			return transform.parent.GetChild (index).gameObject;
		}
	}

	//ドキュメントを読み込み
	public bool Load(IActionElementFile file){

		return file.Load();
	}

	//リストの最後のStoryかどうか
	public static bool IsLast(List<Story> list, Story target){
		// Compares against the last entry only; an empty list throws.
		return list[list.Count - 1].Equals(target);
	}

}
