using UnityEngine;


#region TopHat AD

public interface ADObjBase
{
    void Init();
    void Deinit();

    bool NeedInitial{get; set; }
    bool debug{ get; set; } //to separate for showing demo and final release
    void Enable(bool bValue, int displaytype);
    float GetDensity();
}

#endregion
