/*
 * Shows a growing on-screen debug log: Awake sets the static Instance and creates the buffer, and
 * BugLog appends each message on a new line and rewrites the whole Text.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Log : MonoBehaviour
{
    private void Awake()
    {
        Log.Instance = this;
        this.sb = new StringBuilder();
    }

    public void BugLog(string str)
    {
        if (Log.Instance == null)
        {
            return;
        }
        this.sb.Append("\n" + str);
        this.text.text = this.sb.ToString();
    }

    public static Log Instance;

    public Text text;

    public StringBuilder sb;
}
