/*
 * Creates a CMPAdmobManager during initialization; a null result is only logged, and OnInitialize
 * still returns true.
 */
using UnityEngine;

internal class CMBAdmobUtil:alranix.SingletonDynamicManager<CMBAdmobUtil> {
   CMPAdmobManager _cmpAdmobManager;
   protected override bool OnInitialize () {
      this._cmpAdmobManager = CMPAdmobManager.NewAndInitialize();

      if (this._cmpAdmobManager == null) {
         print("[CMPAdmob] New and initialize CMPAdmobManager error.");
      }

      print("[CMPAdmobUtil] initialize Ended.");
      return true;
   }
}
