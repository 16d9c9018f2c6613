using System.Collections;
using System.Collections.Generic;

namespace BlackCat2._0._0
{
    public class FileInfoData
    {
        public string m_cachePath;
        public ArrayList isFileType = new ArrayList();
        public ArrayList copyFileIndex = new ArrayList();
        public ArrayList deleteFileIndex = new ArrayList();
        public Dictionary<long, FILE_DATA_INFO> resultData = new Dictionary<long, FILE_DATA_INFO>();

        private bool processed_value = false;
        public bool isProcessed
        {
            get
            {
                return processed_value;
            }
            set
            {
                processed_value = value;
            }
        }

        private bool isZeroSize = false;
        public bool setZeroSize
        {
            get
            {
                return isZeroSize;
            }
            set
            {
                isZeroSize = value;
            }
        }

        private bool isAllFile = false;
        public bool allExtension
        {
            get
            {
                return isAllFile;
            }
            set
            {
                isAllFile = value;
            }
        }

        private bool deleteMessageResult = false;
        public bool DeleteDialogResult
        {
            get
            {
                return deleteMessageResult;
            }
            set
            {
                deleteMessageResult = value;
            }
        }
    }

    public struct FILE_DATA_INFO
    {
        public string fileName;
        public string fullPath;
        public string fileType;
        public string lastAccessTime;
        public string fileSize;
        public long fileCount;
    }
}
