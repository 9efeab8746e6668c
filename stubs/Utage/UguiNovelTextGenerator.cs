// Stand-in for Utage's UguiNovelTextGenerator: holds how many characters of the novel text are shown
// (LengthOfView, -1 = all); UguiNovelText.Shown() cuts its text to it.
using UnityEngine;

namespace Utage
{
	public class UguiNovelTextGenerator : MonoBehaviour
	{
		[SerializeField] int lengthOfView = -1;

		public int LengthOfView { get { return lengthOfView; } set { lengthOfView = value; } }
	}
}
