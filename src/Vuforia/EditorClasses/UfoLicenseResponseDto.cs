/*
 * Parsed license service reply: JsonUtility fills the snake_case fields by name, and ToString
 * prints every field except Exception.
 */
namespace Vuforia.EditorClasses
{
    struct UfoLicenseResponseDto
    {
        public string result_code;
        public string transaction_id;
        public string license_id;
        public string license_key;
        public System.Exception Exception;

        public override string ToString()
        {
            return $"result_code: {result_code}, transaction_id: {transaction_id}, license_id: {license_id}, license_key: {license_key}";
        }
    }
}
