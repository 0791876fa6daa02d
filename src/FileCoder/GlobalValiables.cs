/*
 * Process-wide state shared by the application, its worker thread and the windows: queued file
 * requests with their mode, busy and startup flags, and the registration object.
 */
using System;
using System.Collections.Generic;
using FileCoder.Objects;

namespace FileCoder
{
    public static class GlobalValiables
    {

        public static Register mGRegister;
        public static Dictionary<String, String> mFileNames = new Dictionary<string, string>();
        public static Boolean mIsThreading = false;
        public static Boolean mFlag = false;
        public static Boolean mIsOS  = false;
    }
}
