namespace CAFU.Extension { }
