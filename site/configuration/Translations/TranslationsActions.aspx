<%@ Page Language="C#" Inherits="configuration_Translations_TranslationsActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
