using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Omron.Common.DataModel;
using Omron.Controls.ParameterSetup.G5ParameterSetup.ViewModels;
using Omron.Controls.PE4NET;

namespace Omron.Controls.ParameterSetup
{
    /// <summary>
    /// Interface for drive-sepcific business logic.
    /// </summary>
    public interface IDriveModel
    {
        #region イベント

        /// <summary>
        /// パラメータ制限変更発生イベント
        /// </summary>
        event EventHandler<ParameterRestrictionsChangedEventArgs> ParameterRestrictionChanged;

        /// <summary>
        /// ウィザードパラメータがウィザードの操作によって変更を受けた場合に発生するイベント
        /// </summary>
        event EventHandler WizardParameterModifiedByWizardOperation;

        /// <summary>
        /// パラメータ読み込み完了イベント
        /// </summary>
        event EventHandler ParametersUploaded;

        #endregion

        #region プロパティ

        /// <summary>
        /// 現在設定されているパラメータ制限
        /// </summary>
        Dictionary<string, ParameterRestriction> ParameterRestrictions { get; }

        /// <summary>
        /// 入力信号数
        /// </summary>
        int InSignalCount { get; }

        /// <summary>
        /// 出力信号数
        /// </summary>
        int OutSignalCount { get; }

        /// <summary>
        /// 制御モードのパラメータインデックス
        /// </summary>
        string ControlModeParameterIndex { get; }

        /// <summary>
        /// 絶対位置検出システムの動作切り替えのパラメータインデックス
        /// </summary>
        string AbsoluteEncoderOperationSwitchIndex { get; }

        /// <summary>
        /// 回転方向設定のパラメータインデックス
        /// </summary>
        string RotationDirectionParameterIndex { get; }

        /// <summary>
        /// 入力信号の割り付け設定パラメータのインデックスリスト
        /// </summary>
        ReadOnlyCollection<string> InputSignalParameterIndexes { get; }

        /// <summary>
        /// 出力信号の割り付け設定パラメータのインデックスリスト
        /// </summary>
        ReadOnlyCollection<string> OutputSignalParameterIndexes { get; }

        /// <summary>
        /// 利用可能な制御モード
        /// </summary>
        ReadOnlyCollection<ParameterValueModel> ControlModes { get; }

        /// <summary>
        /// 利用可能な絶対位置検出システムの動作切り替え
        /// </summary>
        ReadOnlyCollection<ParameterValueModel> AbsoluteEncoderOperationSwitches { get; }

        /// <summary>
        /// 利用可能な回転方向
        /// </summary>
        ReadOnlyCollection<ParameterValueModel> RotationDirections { get; }

        /// <summary>
        /// 設定可能な入力信号のリスト
        /// </summary>
        ReadOnlyCollection<IOSignalFunctionModel> InputSignalFunctions { get; }

        /// <summary>
        /// 設定可能な出力信号のリスト
        /// </summary>
        ReadOnlyCollection<IOSignalFunctionModel> OutputSignalFunctions { get; }

        /// <summary>
        /// ウィザードで設定されるパラメータのリスト
        /// </summary>
        ReadOnlyCollection<IWizardParameterModel> WizardParameters { get; }

        /// <summary>
        /// 制御ネットワーク設定ダイアログで設定されるパラメータのリスト
        /// </summary>
        ReadOnlyCollection<ICAParameter> WizardCAParameters { get; }

        /// <summary>
        /// 利用可能なモーションコントローラーのリスト
        /// </summary>
        ReadOnlyCollection<MotionControllerModel> AvailableMotionControllers { get; }

        /// <summary>
        /// モーションコントローラーの選択が可能であるか
        /// </summary>
        bool CanSelectMotionController { get; }

        /// <summary>
        /// 制御モードの選択が可能であるか
        /// </summary>
        bool CanSelectControlMode { get; }

        /// <summary>
        /// 絶対位置検出システムの動作の切り替えが可能であるか
        /// </summary>
        bool CanSetOperationSwitchForAbsoluteEncoder { get; }

        /// <summary>
        /// 速度信号の設定が可能であるか
        /// </summary>
        bool CanSetSpeedSignal { get; }
        
        /// <summary>
        /// トルク信号の設定が可能であるか
        /// </summary>
        bool CanSetTorqueSignal { get; }

        /// <summary>
        /// トルク信号の非表示設定
        /// </summary>
        bool IsHideTorqueSignal { get; }

        #endregion

        #region メソッド

        /// <summary>
        /// 禁止されている制御モードの値であるか
        /// </summary>
        /// <param name="controlModeValue">制御モードの値</param>
        /// <returns>結果</returns>
        bool IsExcludedControlModeValue(double controlModeValue);

        /// <summary>
        /// リニアタイプであるか
        /// </summary>
        bool IsLinearType { get; }

        /// <summary>
        /// Parameter EditorのAddress Columnを表示するか
        /// </summary>
        bool ShowParamEditAddressColumn { get; }

        /// <summary>
        /// Parameter EditorのCurrent Value (HEX) Columnを表示するか
        /// </summary>
        bool ShowParamEditCurrentValueColumn { get; }

        /// <summary>
        /// Parameter EditorのDefault Value (HEX) Columnを表示するか
        /// </summary>
        bool ShowParamEditDefaultValueColumn { get; }

        /// <summary>
        /// Parameter EditorのDescription Columnを表示するか
        /// </summary>
        bool ShowParamEditDescriptionColumn { get; }

        /// <summary>
        /// Parameter EditorのDrive Value (HEX) Columnを表示するか
        /// </summary>
        bool ShowParamEditDriveValueColumn { get; }

        /// <summary>
        /// Parameter EditorのFilterToolBarを表示するか
        /// </summary>
        bool ShowParamEditFilterToolBar { get; }

        /// <summary>
        /// Parameter EditorのIndex Columnを表示するか
        /// </summary>
        bool ShowParamEditIndexColumn { get; }

        /// <summary>
        /// Parameter EditorのMore Info Columnを表示するか
        /// </summary>
        bool ShowParamEditMoreInfoColumn { get; }

        /// <summary>
        /// Parameter EditorのOD Columnを表示するか
        /// </summary>
        bool ShowParamEditODColumn { get; }

        /// <summary>
        /// Parameter EditorのRange Columnを表示するか
        /// </summary>
        bool ShowParamEditRangeColumn { get; }

        /// <summary>
        /// Parameter EditorのReserved ParametersのGridを表示するか
        /// </summary>
        bool ShowParamEditReservedParameters { get; }

        /// <summary>
        /// Parameter EditorのRestartPower Columnを表示するか
        /// </summary>
        bool ShowParamEditRestartPowerColumn { get; }

        /// <summary>
        /// Parameter EditorのStatus Columnを表示するか
        /// </summary>
        bool ShowParamEditStatusColumn { get; }

        /// <summary>
        /// Parameter EditorのUnit Columnを表示するか
        /// </summary>
        bool ShowParamEditUnitColumn { get; }

        /// <summary>
        /// ウィザードパラメータが変更されているか
        /// </summary>
        bool WizardParameterValuesModified { get; }

        /// <summary>
        /// 基本設定ページのタイトル
        /// </summary>
        string Text_BasicPageTitle { get; }

        /// <summary>
        /// 基本設定ページの開始メッセージ
        /// </summary>
        string Text_BasicWelcomeMessage { get; }

        /// <summary>
        /// モーションコントローラーのタイトル
        /// </summary>
        string Text_BasicMotionControllerTitle { get; }

        /// <summary>
        /// モーションコントローラーの説明
        /// </summary>
        string Text_BasicMotionControllerDescription { get; }

        /// <summary>
        /// 制御モードのタイトル
        /// </summary>
        string Text_BasicControlModeTitle { get; }

        /// <summary>
        /// 制御モードの説明
        /// </summary>
        string Text_BasicControlModeDescription { get; }

        /// <summary>
        /// 絶対位置検出システムの動作のタイトル
        /// </summary>
        string Text_BasicAbsoluteEncoderOperationTitle { get; }

        /// <summary>
        /// 絶対位置検出システムの動作の説明
        /// </summary>
        string Text_BasicAbsoluteEncoderOperationDescription { get; }

        /// <summary>
        /// 制御モードのパラメータ
        /// </summary>
        string Text_BasicControlModeParameter { get; }

        /// <summary>
        /// 絶対位置検出システムの動作のパラメータ
        /// </summary>
        string Text_BasicAbsoluteEncoderOperationParameter { get; }

        /// <summary>
        /// 回転方向設定ページのタイトル
        /// </summary>
        string Text_RotationPageTitle { get; }

        /// <summary>
        /// 回転方向のタイトル
        /// </summary>
        string Text_RotationRotationTitle { get; }

        /// <summary>
        /// 回転方向のパラメータ
        /// </summary>
        string Text_RotationRotationParameter { get; }

        /// <summary>
        /// 回転方向の説明
        /// </summary>
        string Text_RotationRotationDescription { get; }

        /// <summary>
        /// ジョグ運転の説明
        /// </summary>
        string Text_RotationJogDescription { get; }

        /// <summary>
        /// 信号設定の信号名ヘッダ
        /// </summary>
        string Text_SignalSettingSignalNameHeaderText { get; }

        /// <summary>
        /// 信号設定の記号ヘッダ
        /// </summary>
        string Text_SignalSettingSymbolHeaderText { get; }

        /// <summary>
        /// 信号設定の全制御モード共通設定チェックボックス
        /// </summary>
        string Text_SignalSettingUseSameSettingsText { get; }

        /// <summary>
        /// 信号設定表の凡例 (NC)
        /// </summary>
        string Text_SignalSettingTableLegendNC { get; }

        /// <summary>
        /// 信号設定表の凡例 (NO)
        /// </summary>
        string Text_SignalSettingTableLegendNO { get; }

        /// <summary>
        /// 信号設定の位置タブヘッダ
        /// </summary>
        string Text_SignalSettingPositionTabHeaderText { get; }

        /// <summary>
        /// 信号設定の速度タブヘッダ
        /// </summary>
        string Text_SignalSettingSpeedTabHeaderText { get; }

        /// <summary>
        /// 信号設定のトルクタブヘッダ
        /// </summary>
        string Text_SignalSettingTorqueTabHeaderText { get; }

        /// <summary>
        /// 入力信号ページのタイトル
        /// </summary>
        string Text_InputPageTitle { get; }

        /// <summary>
        /// 入力信号のタイトル
        /// </summary>
        string Text_InputSignalTitle { get; }

        /// <summary>
        /// 入力信号の説明
        /// </summary>
        string Text_InputSignalDescription { get; }

        /// <summary>
        /// 入力信号のパラメータ
        /// </summary>
        string Text_InputSignalParameter { get; }

        /// <summary>
        /// 入力信号列ヘッダの基本文字列
        /// </summary>
        string Text_InputSignalHeaderBaseText { get; }

        /// <summary>
        /// 出力信号ページのタイトル
        /// </summary>
        string Text_OutputPageTitle { get; }

        /// <summary>
        /// 出力信号のタイトル
        /// </summary>
        string Text_OutputSignalTitle { get; }

        /// <summary>
        /// 出力信号の説明
        /// </summary>
        string Text_OutputSignalDescription { get; }

        /// <summary>
        /// 出力信号のパラメータ
        /// </summary>
        string Text_OutputSignalParameter { get; }

        /// <summary>
        /// 出力信号列ヘッダの基本文字列
        /// </summary>
        string Text_OutputSignalHeaderBaseText { get; }

        /// <summary>
        /// 完了ページのタイトル
        /// </summary>
        string Text_FinishPageTitle { get; }

        /// <summary>
        /// 完了ページの説明
        /// </summary>
        string Text_FinishPageDescription { get; }

        /// <summary>
        /// 完了ページのパラメータグループ見出し
        /// </summary>
        string Text_FinishParameterGroupCaption { get; }

        /// <summary>
        /// 完了ページのグループ見出し
        /// </summary>
        string Text_FinishGroupCaption { get; }

        /// <summary>
        /// EEPROM保存の説明
        /// </summary>
        string Text_FinishSaveToEepromDescription { get; }

        /// <summary>
        /// EEPROM保存ボタンの表示文字列
        /// </summary>
        string Text_FinishSaveToEepromButtonContent { get; }

        /// <summary>
        /// オンライン時の通知文字列
        /// </summary>
        string Text_OnlineNotification { get; }

        /// <summary>
        /// パラメータ制限を追加する
        /// </summary>
        /// <param name="restriction">パラメータ制限</param>
        void AddParameterRestriction(ParameterRestriction restriction);

        /// <summary>
        /// 複数のパラメータ制限を追加する
        /// </summary>
        /// <param name="restrictions">パラメータ制限</param>
        void AddParameterRestrictions(IEnumerable<ParameterRestriction> restrictions);

        /// <summary>
        /// パラメータ制限を削除する
        /// </summary>
        /// <param name="restriction">パラメータ制限</param>
        void RemoveParameterRestriction(ParameterRestriction restriction);

        /// <summary>
        /// 複数のパラメータ制限を削除する
        /// </summary>
        /// <param name="restrictions">パラメータ制限</param>
        void RemoveParameterRestrictions(IEnumerable<ParameterRestriction> restrictions);

        /// <summary>
        /// パラメータ制限を削除してから追加する
        /// </summary>
        /// <param name="removingRestrictions">削除するパラメータ制限</param>
        /// <param name="addingRestrictions">追加するパラメータ制限</param>
        void RemoveAndAddParameterRestrictions(IEnumerable<ParameterRestriction> removingRestrictions, IEnumerable<ParameterRestriction> addingRestrictions);

        /// <summary>
        /// 制御モードの表示文字列（国際化対応）を取得する
        /// </summary>
        /// <param name="controlMode">制御モード</param>
        /// <returns>適した表示文字列</returns>
        string GetControlModeText(ControlMode controlMode);

        /// <summary>
        /// シグナルインデックスが制限されているシグナルのリストを取得する
        /// </summary>
        /// <param name="signalContext">シグナルの入出力、制御モード</param>
        /// <returns>シグナルインデックスが制限されているシグナルのリスト</returns>
        ReadOnlyCollection<int> GetReadOnlySignalIndexesByDefault(SignalContext signalContext);

        /// <summary>
        /// ドキュメントから、指定されたパラメータを取得する。
        /// </summary>
        /// <param name="index">パラメータのインデックス</param>
        /// <param name="parameterType">パラメータの種別</param>
        /// <param name="value">パラメータ値</param>
        /// <returns>パラメータの取得に成功した場合はtrue。インデックスの不正などで失敗した場合はfalse。</returns>
        bool TryGetParameterValue(string index, ParameterValueType parameterType, out double value);

        /// <summary>
        /// ウィザードパラメータの値を更新するとともに、ドライブの値もそれに合わせて変更する。
        /// </summary>
        /// <param name="index">パラメータのインデックス</param>
        /// <param name="value">パラメータの値</param>
        /// <param name="errors">エラー情報</param>
        /// <returns>正常に設定されたらtrue</returns>
        bool SetWizardParameterValue(string index, double value, out ReadOnlyCollection<ErrorInfo> errors);

        /// <summary>
        /// Gets the signal allocation information for the specified parameter index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        /// <param name="ioType">Input / output type.</param>
        /// <param name="allocation">Signal allocation information to be passed back.</param>
        /// <param name="signalContext">Signal context information to be passed back.</param>
        /// <returns>
        /// Whether the informatino is successfully acquired.
        /// </returns>
        bool TryGetSignalLogicAllocation(string index, double value, IOType ioType, out SignalLogicAllocation allocation, out SignalContext signalContext);

        /// <summary>
        /// Gets the signal logic allocations.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <param name="parameterValueAssign">Parameter value assign.</param>
        /// <returns>
        /// Signal Logic Allowcations
        /// </returns>
        ReadOnlyCollection<SignalLogicAllocation> GetSignalLogicAllocations(SignalContext signalContext, ParameterValueAssign parameterValueAssign);

        /// <summary>
        /// Sets the signal logic allocation.
        /// </summary>
        /// <param name="signalContext">The signal context.</param>
        /// <param name="logics">The logics.</param>
        void SetSignalLogicAllocation(SignalContext signalContext, ReadOnlyCollection<SignalLogicAllocation> logics);

        /// <summary>
        /// Validates the logic allocation.
        /// </summary>
        /// <param name="signalContext">Signal context used to source signal function list.</param>
        /// <param name="functionMappings">ViewModels for sink.</param>
        /// <param name="errors">Error information.</param>
        /// <returns>
        /// The result of validatino.
        /// </returns>
        bool ValidateLogicAllocation(SignalContext signalContext, Dictionary<ControlMode, ObservableCollection<IOFunctionMappingViewModel>> functionMappings, out ReadOnlyCollection<ErrorInfo> errors);

        /// <summary>
        /// Saves the parameters to EEPROM
        /// </summary>
        /// <param name="errorInfos">Error Information.</param>
        /// <returns>Whether the configuration is successfully sent.</returns>
        bool SaveToEeprom(out ReadOnlyCollection<ErrorInfo> errorInfos);

        /// <summary>
        /// Applies the wizard parameters to document parameters.
        /// </summary>
        /// <param name="errorInfos">Error Information.</param>
        /// <returns>Whether the parameters are successfully written.</returns>
        bool ApplyWizardParametersToDocumentParameters(out ReadOnlyCollection<ErrorInfo> errorInfos);
        
        /// <summary>
        /// ドキュメントのパラメータ値をコントローラー上の値に合わせて上書きする。
        /// </summary>
        /// <param name="isFirstUpdate">初回の更新かどうか</param>
        void ForceParametersUpload(bool isFirstUpdate);

        /// <summary>
        /// コントローラー上のパラメータ値をドキュメントの値に合わせて上書きする。
        /// </summary>
        void ForceParametersDownload();

        /// <summary>
        /// コントローラーのモニタリングを有効にする。
        /// </summary>
        void StartMonitoring();

        /// <summary>
        /// コントローラーのモニタリングを停止する。
        /// </summary>
        void StopMonitoring();

        /// <summary>
        /// 指定のパラメーターがパラメーター制限を満たすかどうかを調べる
        /// </summary>
        /// <param name="valueModel">検査対象のパラメータ値</param>
        /// <returns>検査結果</returns>
        bool IsParameterRestrictionSatisfied(ParameterValueModel valueModel);

        /// <summary>
        /// 必須項目の入力が行われているか検査する
        /// </summary>
        /// <param name="errors">エラー情報</param>
        void CheckBasicSettings(out ReadOnlyCollection<ErrorInfo> errors);

        /// <summary>
        /// Parameter Editorの列の表示状態を更新する
        /// </summary>
        void UpdateParameterEditorColumnsDisplayStatus(PEControl peControl);

        /// <summary>
        /// 入力信号割り付け情報読込メソッド登録
        /// </summary>
        /// <param name="func">入力信号割り付け情報読込メソッド</param>
        void RegisterLoadingInputSingnalAllocationMethod(Func<bool, bool> func);

        /// <summary>
        /// 出力信号割り付け情報読込メソッド登録
        /// </summary>
        /// <param name="func">出力信号割り付け情報読込メソッド</param>
        void RegisterLoadingOutputSingnalAllocationMethod(Func<bool, bool> func);

        #endregion
    }
}
