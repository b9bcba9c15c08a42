/*
 * Plain stand-in for the licence verifier that License hands its checks to (j.ir().dkh(...), j.ir().va(...)).
 * The verifier and its licence service are not part of this code and can't be had, so no key is ever found valid:
 * each check leaves the values License passes in as they are (status InvalidKey, edition Freeware, no dates),
 * and the last-checked/last-valid date lookups answer false. The site runs as the free version.
 */
internal static class j
{
    internal sealed class LicenseVerifier
    {
        // Fills a License (args = { license }) or the ref values of a key test (args) from the verified key: none is verified.
        internal void dkh(object verifier, string check, object[] args)
        {
        }

        // Looks up a stored check date (args = { date }): none is stored.
        internal object va(object verifier, string check, object[] args)
        {
            return false;
        }
    }

    private static readonly LicenseVerifier verifier = new LicenseVerifier();

    internal static LicenseVerifier ir()
    {
        return verifier;
    }

    internal static object it()
    {
        return null;
    }
}
