namespace LorveTia.Functions
{
    // This script adds the armor that is created from the hares
    public static class ArmorSetup
    {
    }
}
