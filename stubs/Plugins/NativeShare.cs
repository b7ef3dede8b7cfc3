// Stand-in for the NativeShare plugin's share sheet. No other app is installed here, so no target
// exists; sharing prints what would be handed to the sheet.
using StandIn;

public class NativeShare
{
    string target, file, subject, text;

    public static bool TargetExists(string androidPackageName)
    {
        return false;
    }

    public NativeShare SetTarget(string androidPackageName)
    {
        target = androidPackageName;
        return this;
    }

    public NativeShare AddFile(string filePath)
    {
        file = filePath;
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public void Share()
    {
        Host.Print("share" + (target == null ? "" : " to " + target) + ": subject \"" + subject + "\" text \"" + text.Replace("\r", "").Replace("\n", " ") + "\" file " + file);
    }
}
