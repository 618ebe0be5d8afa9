namespace TwinsLand
{
    /// <summary>
    /// Proqramın istifadəçi fərqləri
    /// İstifadəçi tərəfindən dəyişilən məlumat obyektləri
    /// </summary>
    public static class Parameters
    {
        /// <summary>
        /// Every value lives only in static memory, and nothing here saves them. Each new process
        /// starts with null strings, 0 and false.
        /// </summary>
        static string lg;
        /// <summary>
        /// proqrmaın dili
        /// </summary>
        public static string lang
        {
            get { return lg; }
            set { lg = value; }
        }
        static string snd;
        /// <summary>
        /// proqramın səsinin olub-olmaması
        /// </summary>
        public static string sound
        {
            get { return snd; }
            set { snd = value; }
        }
        /// <summary>
        /// Shown callers use 1 for one player and 2 for two. It stays 0 until the settings page
        /// runs.
        /// </summary>
        static int spmp;
        /// <summary>
        /// tək və ya iki oyunçu ilə oynamaq
        /// </summary>
        public static int spormp
        {
            get { return spmp; }
            set { spmp = value; }
        }
        /// <summary>
        /// The main page reads this flag so the splash is shown once per process.
        /// </summary>
        static bool spstts;
        /// <summary>
        /// Sponsor səhifəsi göstərilməyib və ya göstərilib ?
        /// </summary>
        public static bool Sponsor_or_Not
        {
            get { return spstts; }
            set { spstts = value; }
        }
        static int lvl;
        /// <summary>
        /// Kampaniyanın hansı mərhələsindəyik?
        /// </summary>
        public static int level
        {
            get { return lvl; }
            set { lvl = value; }
        }
        static int otmp;
        /// <summary>
        /// Növbə hansı oyunçunundur ?
        /// </summary>
        public static int onetwo
        {
            get { return otmp; }
            set { otmp = value; }
        }

    }
}
