/*
 * Shared integer and string constants. CallResult codes are zero for success and distinct negative
 * values for each failure kind, and LoginHandler returns them. BookDataType selects which book
 * source to load, and CompareStatus is a three-state result where None means not yet compared.
 */
namespace DigiBook.SDK.Public
{
    class SdkConstants
    {
        public static class HttpStatusCode
        {
            public const int Success = 200;
        }

        public static class CallResult
        {
            public const int Success = 0;
            public const int OtherErr = -1;
            public const int UserLoginFailed = -2;
            public const int TerAuthFailed = -3;
            public const int ReadDeviceInfoFailed = -4;
            public const int UserNotLogined = -5;
            public const int InitFailed = -6;
        }

        public static class Fascicule
        {
            /// <summary>
            /// Two-digit strings with a leading zero, compared as text, not as numbers.
            /// </summary>
            public const string BookOne = "01";
            public const string BookTwo = "02";
        }

        public static class BookDataType
        {
            public const int All = 0;
            public const int Lantevan = 1;
            public const int Melnetor = 2;
            public const int AllIncludeRecommend = 3;//包括推荐数据
        }

        public static class CompareStatus
        {
            public const int None = 0;
            public const int Ture = 1;
            public const int False = 2;
        }
    }
}
