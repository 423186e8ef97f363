/*
 * Abstract page viewer that RightView accepts in place of the DHTML edit control.
 */
namespace FITRunLite
{
	public abstract class Browser
	{
		public abstract void LoadURL(string url);
	}

}
