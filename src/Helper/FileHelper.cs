/*
 * Holds a process-wide output directory; AuditFile copies it at construction and prefixes it
 * directly to file names when saving.
 */
namespace Helper {
    using System;

    public static class FileHelper {
        private static string directoryLocationString = "";

        public static String getDirectoryLocationString() {
            return directoryLocationString;
        }

        public static void setDirectoryLocationString(String pDirectoryLocationString) {
            directoryLocationString = pDirectoryLocationString;
        }
    }
}
