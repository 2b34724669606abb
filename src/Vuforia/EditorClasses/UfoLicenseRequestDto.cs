/*
 * Request body for a license call; the field names are the JSON keys that JsonUtility writes.
 */
namespace Vuforia.EditorClasses
{
    struct UfoLicenseRequestDto
    {
        public string unity_id;
        public string type;

        public override string ToString()
        {
            return $"unity_id: {unity_id}, type: {type}";
        }
    }
}
