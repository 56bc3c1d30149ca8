namespace LicenceUtility
{
    internal class Const
	{
        public const string REC_DELIM = "^";
        public const string FLD_DELIM = "~";
        public const string CONTACT_PIE = @"Please contact Example Systems Support. Ph. 1-555-0100";
	}	
}
