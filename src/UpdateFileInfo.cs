/*
 * Parses one "path|md5|size" line, so "a/b.lua|abc|1024" gives filePath a/b.lua, md5 abc and
 * fileSize 1024. The equal method compares only md5.
 */
using System;

public class UpdateFileInfo
{
    public string filePath;
    public string md5;
    public float fileSize;

    public UpdateFileInfo(string content)
    {
        string[] currConfig = content.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        filePath = currConfig[0];
        md5 = currConfig[1];
        fileSize = float.Parse(currConfig[2], System.Globalization.CultureInfo.InvariantCulture);
    }

    public bool equal(UpdateFileInfo other)
    {
        return this.md5.Equals(other.md5);
    }
}
