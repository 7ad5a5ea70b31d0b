/*
 * Deletes a file if it exists. If the first attempt throws, it waits one second and tries once
 * more; an exception from that second attempt reaches the caller.
 */
using System.IO;
using System.Threading;

namespace Polar.NameExplorer.Internal {
internal static class NameListBuilderHelpers {

    public static void DeleteFile(string finalFirstNamesCsvPath) {
        try {
            if (File.Exists(finalFirstNamesCsvPath)) {
                File.Delete(finalFirstNamesCsvPath);
            }
        }
        catch {
            Thread.Sleep(1000);
            if (File.Exists(finalFirstNamesCsvPath)) {
                File.Delete(finalFirstNamesCsvPath);
            }
        }
    }
}
}
