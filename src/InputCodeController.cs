/*
 * Redeems typed bonus codes for lottery tickets. A code is either one of three literal strings,
 * compared as typed, or an encrypted six-digit number that CipherUtil decrypts with Rijndael under
 * a password-derived key. IsEnableCode walks a generated sequence of 128 numbers against four
 * 32-flag lists in GameData and marks the matching unused flag. IsFindCode repeats the walk
 * without touching the flags, so it must be called only after IsEnableCode has rejected the code.
 * A successful redemption adds tickets and saves GameData, and a coroutine greys out the send
 * button and clears the message after 1.5 seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;

public class CipherUtil
{
  // 暗号化処理
  public string Encryot(string value, string password)
  {
    RijndaelManaged r = new RijndaelManaged();

    byte[] key, iv;
    // Key and IV both come from the password alone, so the same value and password always give the
    // same ciphertext; with RijndaelManaged's default 256-bit key and 128-bit block this asks for
    // 32 key bytes and 16 IV bytes.
    this.GenerateKeyFromPassword(password, r.KeySize, out key, r.BlockSize, out iv);

    r.Key = key;
    r.IV = iv;

    byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(value);
    ICryptoTransform encryptor = r.CreateEncryptor();
    byte[] encBytes = encryptor.TransformFinalBlock(strBytes, 0, strBytes.Length);
    encryptor.Dispose();

    var base64Value = Convert.ToBase64String(encBytes);

    // 末尾の２文字を切り取る
    return base64Value.Substring(0, base64Value.Length - 2);
  }

  // 復号化処理
  public string Decrypt(string value, string password)
  {
    try
    {
      // 末尾の２文字を切り取った場合、復号できないので、付加する
      StringBuilder sb = new StringBuilder();
      sb.Append(value);
      sb.Append("==");
      value = sb.ToString();

      RijndaelManaged r = new RijndaelManaged();

      byte[] key, iv;
      this.GenerateKeyFromPassword(password, r.KeySize, out key, r.BlockSize, out iv);

      r.Key = key;
      r.IV = iv;

      // Any failure here, such as bad Base64, a wrong length or bad padding, lands in the catch
      // blocks below and yields an empty string, which matches no code in CheckCode.
      byte[] encBytes = Convert.FromBase64String(value);
      ICryptoTransform decryptor = r.CreateDecryptor();
      byte[] strBytes = decryptor.TransformFinalBlock(encBytes, 0, encBytes.Length);
      decryptor.Dispose();
      return System.Text.Encoding.UTF8.GetString(strBytes);
    }
    catch (CryptographicException)
    {
      return string.Empty;
    }
    catch (Exception)
    {
      return string.Empty;
    }
  }

  // キー生成
  private void GenerateKeyFromPassword(string password, int keySize, out byte[] key, int blockSize, out byte[] iv)
  {
    // プロジェクト固有の保護をしたい場合は、独自の"salt"で再度初期化する必要があります。値を変更する際には、暗号化したデータをすべて再度暗号化してください。
    byte[] salt = System.Text.Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");
    Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(password, salt);
    rfc.IterationCount = 1000;

    // Successive GetBytes calls continue one PBKDF2 stream, so the IV is the bytes that follow the
    // key; swapping these two lines would change both values for every stored code.
    key = rfc.GetBytes(keySize / 8);
    iv = rfc.GetBytes(blockSize / 8);
  }
}

public class InputCodeController : MonoBehaviour
{
  // 戻先のシーン名
  public string OthersScenesName;

  // 戻先のBGM名
  public string OthersScenesBgm;

  #region ボタン系

  public Button TransmissionButton;  // 送信ボタン

  #endregion

  public InputField inputField;
  public Text Result;

  // コードコルーチン中はtrue
  private bool inActionCoroutine;

  /// <summary>
  /// The bottom banner is requested only when the previous scene ID is not 1 and the ad manager
  /// reports it hidden, so it is not requested again while it is already showing.
  /// </summary>
  void Start ()
  {
    // 初回でなければ、バナーを表示する
    if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId != 1)
    {
      if (SingletonMonoBehaviour<AdGenerationManager>.Instance.IsBottomVisible == false)
      {
        SingletonMonoBehaviour<AdGenerationManager>.Instance.ShowADG(AdGenerationManager.ADGType.Bottom);
      }
    }
  }

  /// <summary>
  /// Copies inActionCoroutine onto the send button each frame and writes interactable only when it
  /// differs, so the button stays greyed out for the whole 1.5-second message.
  /// </summary>
  void Update()
  {
    // グレーアウト設定
    if (inActionCoroutine)
    {
      // インターラクトがtrueならばfalseに設定
      if (TransmissionButton.interactable)
      {
        TransmissionButton.interactable = false;
      }
    }
    else
    {
      // インターラクトがfalseならばtrueに設定
      if (!TransmissionButton.interactable)
      {
        TransmissionButton.interactable = true;
      }
    }
  }

  /* 画面遷移 */
  // Backボタンの処理
  public void OnClick_BackButton()
  {
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0.0f);

    // オープニング再生時はBGMも停止させる
    if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == 1)
    {
      SingletonMonoBehaviour<SoundManager>.Instance.StopBGM();
    }

    // シーン移行
    SceneUtil.SceneChange(OthersScenesName, 0.2f, Color.black);
  }

  /* コード送信 */
  // コード送信ボタンを押したときの処理
  public void OnClick_Transmission()
  {
    CheckCode();
  }

  // コードチェック
  private void CheckCode()
  {
    // クリック時のサウンド
    SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0.0f);

    // 入力されたコード
    string originalCode = inputField.text;
    string builtInCode = string.Empty;

    CipherUtil cipherUtil = new CipherUtil();

    // 復号化
    if (inputField.text.Equals("ginsyaritarahukukuitai"))
    {
      // リリース記念ボーナス
      builtInCode = inputField.text;
    }
    else if (inputField.text.Equals("oreno9dekennsakusuruto"))
    {
      builtInCode = inputField.text;
    }
    else if (inputField.text.Equals("oreno9oreno9oreno9yeah"))
    {
      builtInCode = inputField.text;
    }
    else {
      // Every other input is treated as ciphertext, and a failed decryption gives an empty string,
      // which then falls through to the wrong-password message.
      builtInCode = cipherUtil.Decrypt(originalCode, "CODE_PASSWORD_PLACEHOLDER");
    }

    // 正しいコードが入力された場合
    if (IsEnableCode(builtInCode))
    {
      Result.text = "ちゅうせん券を1枚獲得しました。";

      // IsEnableCode has already set the code's flag in the GameData list, so this Save stores the
      // new ticket and the used flag together.
      SingletonMonoBehaviour<GameData>.Instance.Ticket += 1;
      // オープニング経由時は最終ちゅうせん券も加算する
      if (SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId == 1) {
        SingletonMonoBehaviour<GameData>.Instance.LastTicket += 1;
      }
      SingletonMonoBehaviour<GameData>.Instance.Save();
    }
    // すでに使用されているコードだった場合
    else if (IsFindCode(builtInCode))
    {
      // Reached only after IsEnableCode returned false, so a known code here must be one whose
      // flag is already set.
      Result.text = "このパスワードは既に使用されています。";
    }
    // 正しくないコードが入力された場合
    else
    {
      Result.text = "パスワードが違います。";
    }

    // 少ししたらTextを再度空にする
    StartCoroutine("TextReset");
  }

  // Textをリセット用コルーチン
  private IEnumerator TextReset()
  {
    // StartCoroutine runs this body up to the first yield at once, so the flag is already true by
    // the time CheckCode returns.
    inActionCoroutine = true;
    yield return new WaitForSeconds(1.5f);
    Result.text = string.Empty;
    inActionCoroutine = false;
  }

  // コードが正しく未使用かチェック
  private bool IsEnableCode(string code)
  {
    // リリース記念ボーナス
    if (code.Equals("ginsyaritarahukukuitai"))
    {
      // Each literal code owns one flag in Code_3List, at indices 29, 30 and 31; once that flag is
      // set, the branch falls through to return false.
      if (SingletonMonoBehaviour<GameData>.Instance.Code_3List[29] == false)
      {
        SingletonMonoBehaviour<GameData>.Instance.Code_3List[29] = true;
        return true;
      }
    }

    // 無料会員証1枚
    else if (code.Equals("oreno9dekennsakusuruto")) {
      if (SingletonMonoBehaviour<GameData>.Instance.Code_3List[30] == false)
      {
        SingletonMonoBehaviour<GameData>.Instance.Code_3List[30] = true;
        return true;
      }
    }

    // 無料会員証1枚
    else if (code.Equals("oreno9oreno9oreno9yeah")) {
      if (SingletonMonoBehaviour<GameData>.Instance.Code_3List[31] == false)
      {
        SingletonMonoBehaviour<GameData>.Instance.Code_3List[31] = true;
        return true;
      }
    }

    // 数式コードであるか検証
    else {
      // コードの数式の計算用
      int codeCalc = 201510;

      // すべてのコードを作成しループ
      List<bool> codeList = new List<bool>();
      // codeCalc is not reset between lists, so list i index j checks the (32*i + j)th number of
      // one continuous sequence; codeList refers to the GameData list itself, so setting
      // codeList[j] marks the code used there.
      for (int i = 0; i < 4; i++) {
        switch (i) {
        case 0:
          codeList = SingletonMonoBehaviour<GameData>.Instance.Code_0List;
          break;
        case 1:
          codeList = SingletonMonoBehaviour<GameData>.Instance.Code_1List;
          break;
        case 2:
          codeList = SingletonMonoBehaviour<GameData>.Instance.Code_2List;
          break;
        case 3:
          codeList = SingletonMonoBehaviour<GameData>.Instance.Code_3List;
          break;
        }

        // コードブロック
        for (int j = 0; j < 32; j++) {
          // 入力されたコードが一致してかつ、未使用だったら
          if (code.Equals(codeCalc.ToString()) && codeList[j] == false)
          {
            // 該当のコードを使用済みにする
            codeList[j] = true;

            // trueを返す
            return true;
          }

          // コードの式を計算し保存
          // 月の部分を示す2桁が12の時は+89（翌年の1月）
          if (codeCalc.ToString().Substring(4).Equals("12")) {
            // Example: 201510 gives 201511 and then 201512, whose last two digits are 12, so
            // adding 89 gives 201601; each number is compared before stepping, so 201510 is list 0
            // index 0 and 201601 is index 3.
            codeCalc += 89;
          }
          
          // コードの式を計算し保存
          else {
            codeCalc += 1;
          }
        }
      }
    }

    // 入力されたコードが、作成したコードと一致しなかった場合
    return false;
  }

  // すでに使用されているコードかチェック
  private bool IsFindCode(string code)
  {
    // リリース記念ボーナス
    if (code.Equals("ginsyaritarahukukuitai")) {
      // Unlike IsEnableCode, this never reads the flags and only reports whether the code exists.
      return true;
    }

    // 無料会員証1枚
    else if (code.Equals("oreno9dekennsakusuruto")) {
      return true;
    }

    // 無料会員証1枚
    else if (code.Equals("oreno9oreno9oreno9yeah")) {
      return true;
    }

    // 数式コードであるか検証
    else {
      // コードの数式の計算用
      int codeCalc = 201510;

      // すべてのコードを作成しループ
      for (int i = 0; i < 4; i++) {
        // コードブロック
        for (int j = 0; j < 32; j++) {
          // 入力されたコードが一致したら
          if (code.Equals(codeCalc.ToString()))
          {
            return true;
          }

          // コードの式を計算し保存
          // 月の部分を示す2桁が12の時は+89（翌年の1月）
          if (codeCalc.ToString().Substring(4).Equals("12")) {
            codeCalc += 89;
          }
          
          // コードの式を計算し保存
          else {
            codeCalc += 1;
          }
        }
      }
    }

    // すべてのコードを調べても一致しなかった場合
    return false;
  }
  
  // コード生成
  private void CreateCode() {
    // コードの数式の計算用
    int codeCalc = 201510;

    // リストに数式コードを暗号化して格納
    string codeList = string.Empty;

    // codeListのコードを作る
    for (int i = 0; i < 100; i++) {
      // codeCalc を暗号化して codeListに格納
      CipherUtil cipherUtil = new CipherUtil();
      // Walks the same number sequence for 100 steps and logs each encrypted value on its own
      // line; since key and IV depend only on the password, Decrypt turns these strings back into
      // the numbers matched above.
      codeList += cipherUtil.Encryot (codeCalc.ToString (), "CODE_PASSWORD_PLACEHOLDER") + "\r\n";
      
      // コードの式を計算し保存
      // 月の部分を示す2桁が12の時は+89（翌年の1月）
      if (codeCalc.ToString().Substring(4).Equals("12")) {
        codeCalc += 89;
      }
      
      // コードの式を計算し保存
      else {
        codeCalc += 1;
      }
    }
    
    // 作成結果確認用
    Debug.Log(codeList);
  }
}
