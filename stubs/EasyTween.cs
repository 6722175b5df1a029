// Stand-in for the EasyTween UI animation asset: nothing is animated; each call flips the object
// between open (shown) and closed (hidden), closed at first.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	bool open;

	public void OpenCloseObjectAnimation()
	{
		open = !open;
		gameObject.SetActive(open);
	}
}
