<%@ Page Language="C#" Inherits="downloads_downloads" %>
