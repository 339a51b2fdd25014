/*
 * Plain data holder of six public string fields, each starting null, with no behavior.
 */
using System;

namespace Right_Click_Editor
{
    public class shellExt {
        public String name = null;
        public String extName = null;
        public String fileType = null;
        public String typeDescription = null;
        public String CLSID = null;
        public String keyName = null;


    }
}
