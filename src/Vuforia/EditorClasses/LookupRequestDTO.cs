/*
 * Serializable version lookup payload that the request factory fills with app, editor, machine, OS
 * and SDK values.
 */
using System;

namespace Vuforia.EditorClasses
{
    [Serializable]
    class LookupRequestDTO
    {
        public string app_name;
        public string app_version;
        public string identity_id;
        public string os_platform;
        public string sdk_version;
    }
}
