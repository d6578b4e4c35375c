// Stand-in for the EasyButton on-screen button asset: the button's enable switch only.
public class EasyButton : UnityEngine.MonoBehaviour
{
	public bool enable = true;
}
