/*
 * Defines the root element names for the gateway configuration, design document and medical
 * document XML files.
 */
namespace GARTEFEN.WildRose.WConst
{
    public static class CW_XmlRoot
    {
        public const string R_GatewayConfig = "GARTEFENGatewayConfig";
        public const string R_DesignDocument = "GARTEFENDesignDocument";
        public const string R_MedicalDocument = "RenroTeccalDocument";
    }
}
