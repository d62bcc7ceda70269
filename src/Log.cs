using System.Text;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200004C RID: 76
public class Log : MonoBehaviour
{
    // Token: 0x06000112 RID: 274 RVA: 0x00005298 File Offset: 0x00003498
    private void Awake()
    {
        // The last Log to wake becomes Instance, and BugLog does nothing while Instance is unset.
        Log.Instance = this;
        this.sb = new StringBuilder();
    }

    // Token: 0x06000113 RID: 275 RVA: 0x000052AB File Offset: 0x000034AB
    public void BugLog(string str)
    {
        if (Log.Instance == null)
        {
            return;
        }
        // Each message goes on its own line, and the panel always shows the full history from the
        // first call, so the text grows without limit.
        this.sb.Append("\n" + str);
        this.text.text = this.sb.ToString();
    }

    // Token: 0x04000200 RID: 512
    public static Log Instance;

    // Token: 0x04000201 RID: 513
    public Text text;

    // Token: 0x04000202 RID: 514
    public StringBuilder sb;
}
