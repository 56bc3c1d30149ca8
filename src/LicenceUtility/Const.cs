/*
 * Shared constants: record and field delimiters, a support contact message, the licence registry
 * key path and a return-file name.
 */
namespace LicenceUtility
{
    internal class Const
	{
        public const string REC_DELIM = "^";
        public const string FLD_DELIM = "~";
        public const string CONTACT_PIE = @"Please contact Example Systems Support. Ph. 1-555-0100";
        public const string REG_KEY = @"SOFTWARE\Example Systems\Licence";
        public const string RETURN_FILE = "LicenceReturn.txt";
	}	
}
