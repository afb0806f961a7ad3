using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Collects the player's name and birthday and opens scene 2 on the birthday.
/// </summary>
public class inputstore : MonoBehaviour {
	public Text nm;
	public Text m;
	public Text d;
	public Text y;
	public static string plname;
	public static int mm=1;
	public static int dd=1;
	public static int yy=2000;
	/// <summary>
	/// Current year, used to build this year's birthday date.
	/// </summary>
	public static int ye = System.DateTime.Today.Year;
	public GameObject env;
	public GameObject dpan;
	public GameObject ty;
	public InputField mf;
	public InputField df;
	public InputField yf;
	int ggive;
	// Use this for initialization
	void Start () {
		ye = System.DateTime.Today.Year;
		if (PlayerPrefs.GetInt("dataent",0)==0){
			dpan.SetActive (true);
			mf.keyboardType= TouchScreenKeyboardType.NumberPad;
			df.keyboardType= TouchScreenKeyboardType.NumberPad;
			yf.keyboardType= TouchScreenKeyboardType.NumberPad;
		}
		ggive = PlayerPrefs.GetInt ("ggiven", 0);
		mm = PlayerPrefs.GetInt("bm",1);
		// Defaults 32 and 22222 are sentinels meaning no birthday stored; 32 is never a valid day.
		dd = PlayerPrefs.GetInt("bd",32);
		yy = PlayerPrefs.GetInt("by",22222);
		plname = PlayerPrefs.GetString ("pname", "!");
	}
	
	// Update is called once per frame
	void Update () {
		// Day 32 is the sentinel for no stored birthday.
		if (dd != 32){
			// Compares today's month and day, so a 29 February birthday is safe. "ggiven" blocks
			// a repeat greeting.
			if (DateTime.Today.Month == mm && DateTime.Today.Day == dd  && ggive ==0){
				Application.LoadLevel(2);
			}
		}
	
	}
	public void onokay (){
		plname=nm.text;
		// Empty or non-numeric input parses as 0, which IsValidDate rejects.
		int.TryParse(m.text, out mm);
		int.TryParse(d.text, out dd);
		int.TryParse(y.text, out yy);

		// Invalid dates reset the fields to placeholders and show the error panel.
		if (!IsValidDate (yy,mm,dd)) {
			env.SetActive(true);
			mf.text="MM";
			df.text="DD";
			yf.text="YYYY";
		}else{

			PlayerPrefs.SetString("pname",plname);
			PlayerPrefs.SetInt("bd",dd);
			PlayerPrefs.SetInt("bm",mm);
			PlayerPrefs.SetInt("by",yy);
			dpan.SetActive(false);
			ty.SetActive(true);
			// "dataent" lets googlesocial attempt auto sign-in from now on.
			PlayerPrefs.SetInt("dataent",1);
			if (DateTime.Today.Month == mm && DateTime.Today.Day == dd) {
				Application.LoadLevel(2);
			}
		}
		
	}
	/// <summary>
	/// Range checks come before DaysInMonth, which throws for months outside 1..12.
	/// </summary>
	bool IsValidDate(int year, int month, int day) {
		bool res = false;
		if (year <= DateTime.MaxValue.Year && 
		    year >= DateTime.MinValue.Year && 
		    month >= 1 && 
		    month <= 12 && 
		    DateTime.DaysInMonth(year, month) >= day && 
		    day >= 1)
		{
			res = true;
		}
		return res;
	}

}
