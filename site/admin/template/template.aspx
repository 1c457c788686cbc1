<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>首页</title></head>
<body>
<h3>最新新闻</h3>
{$(10,0,30,mynew,black)$}
<h3>最新下载</h3>
{$(10,0,30,mydown,black)$}
</body>
</html>
